namespace HostStubs { }
