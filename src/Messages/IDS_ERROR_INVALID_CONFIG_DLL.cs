/*
 * Defines the AttributeManager messages with codes 17 to 28, one BaseMessage subclass each, mostly
 * for configuration DLLs, lens profiles, LUTs and file operations. Each constructor passes a fixed
 * severity to the base class, then sets the same module name and numbers 31 and 5, its own message
 * code and a dialog format. Any string arguments go to AddParameter in the order the constructor
 * receives them. Across the whole document, codes 1 to 28 each appear exactly once under module
 * 31/5, so the next free code is 29.
 */
using torneTec.Common.MessageHandler;
using System;

namespace torneTec.Messages
{
    /// <summary>
    /// Class: IDS_ERROR_INVALID_CONFIG_DLL(Error)
    ///
    /// Description:
    ///  Implementaion of the message with id
    /// IDS_ERROR_INVALID_CONFIG_DLL
    /// </summary>
    public class IDS_ERROR_INVALID_CONFIG_DLL : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERROR_INVALID_CONFIG_DLL
        /// Description: Constructs a IDS_ERROR_INVALID_CONFIG_DLL BaseMessage instance
        /// </summary>
        public IDS_ERROR_INVALID_CONFIG_DLL(string dllPath)
            : base(Severity.SV_ERROR)
        {
            // ModuleName, MainModuleNumber and SubModuleNumber match every other message in this
            // document, so MessageCode is the only value that separates these classes.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 17;
            // Codes 17, 18, 23 and 27 use DF_MESSAGE_ONLY; the rest of this file uses
            // DF_MBCMessageCode, except codes 20 and 24.
            this.DialogFormat = DialogFormat.DF_MESSAGE_ONLY;
            this.AddParameter(dllPath);
        }
    }
    /// <summary>
    /// Error message with code 18 that carries one string, the configDLL argument, as its only
    /// parameter.
    /// </summary>
    public class IDS_ERR_CONFIG_DLL_DOESNOT_EXIST : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERR_CONFIG_DLL_DOESNOT_EXIST
        /// Description: Constructs a IDS_ERR_CONFIG_DLL_DOESNOT_EXIST BaseMessage instance
        /// </summary>
        public IDS_ERR_CONFIG_DLL_DOESNOT_EXIST(string configDLL)
            : base(Severity.SV_ERROR)
        {
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 18;
            this.DialogFormat = DialogFormat.DF_MESSAGE_ONLY;
            // The path is stored without any check, so a null or empty configDLL is passed to
            // AddParameter unchanged.
            this.AddParameter(configDLL);
        }
    }

    /// <summary>
    /// Error message with code 19; unlike codes 17 and 18, it pairs its single path parameter with
    /// DF_MBCMessageCode.
    /// </summary>
    public class IDS_ERR_CONFIGDLL_INVALID_FORMAT : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERR_CONFIGDLL_INVALID_FORMAT
        /// Description: Constructs a IDS_ERR_CONFIGDLL_INVALID_FORMAT BaseMessage instance
        /// </summary>
        public IDS_ERR_CONFIGDLL_INVALID_FORMAT(string configPath)
            : base(Severity.SV_ERROR)
        {
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 19;
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
            this.AddParameter(configPath);
        }
    }
    
    /// <summary>
    /// Code 20 is the only message in this file with warning severity that takes two parameters and
    /// uses DF_MessageWithText.
    /// </summary>
    public class IDS_WARNING_DEFAULT_ATTRIBUTE_ADDED : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_DEFAULT_ATTRIBUTE_ADDED
        /// Description: Constructs a IDS_WARNING_DEFAULT_ATTRIBUTE_ADDED BaseMessage instance
        /// </summary>
        public IDS_WARNING_DEFAULT_ATTRIBUTE_ADDED(string attributeName, string objectName)
            : base(Severity.SV_WARNING)
        {
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 20;
            this.DialogFormat = DialogFormat.DF_MessageWithText;
            // Parameter order is attribute name first, then object name, so callers must pass them
            // in that order.
            this.AddParameter(attributeName);
            this.AddParameter(objectName);
        }
    }

    /// <summary>
    /// Codes 21, 22 and 23 are three parameterless lens-profile warnings that differ only in code
    /// and, for code 23, dialog format.
    /// </summary>
    public class IDS_WARNING_INCORRECT_LENS_PROFILE_FOR_CAMERA : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_INCORRECT_LENS_PROFILE_FOR_CAMERA
        /// Description: Constructs a IDS_WARNING_INCORRECT_LENS_PROFILE_FOR_CAMERA BaseMessage instance
        /// </summary>
        public IDS_WARNING_INCORRECT_LENS_PROFILE_FOR_CAMERA()
            : base(Severity.SV_WARNING)
        {
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 21;
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
        }
    }

    public class IDS_WARNING_INCORRECT_LENS_PROFILE_FOR_FISHEYE : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_INCORRECT_LENS_PROFILE_FOR_FISHEYE
        /// Description: Constructs a IDS_WARNING_INCORRECT_LENS_PROFILE_FOR_FISHEYE BaseMessage instance
        /// </summary>
        public IDS_WARNING_INCORRECT_LENS_PROFILE_FOR_FISHEYE()
            : base(Severity.SV_WARNING)
        {
            // Code 22 differs from code 21 only in its class name and MessageCode.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 22;
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
        }
    }

    public class IDS_WARNING_INCORRECT_LENS_PROFILE_GENERIC : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_WARNING_INCORRECT_LENS_PROFILE_GENERIC
        /// Description: Constructs a IDS_WARNING_INCORRECT_LENS_PROFILE_GENERIC BaseMessage instance
        /// </summary>
        public IDS_WARNING_INCORRECT_LENS_PROFILE_GENERIC()
            : base(Severity.SV_WARNING)
        {
            // Code 23 uses DF_MESSAGE_ONLY, while codes 21 and 22 use DF_MBCMessageCode.
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 23;
            this.DialogFormat = DialogFormat.DF_MESSAGE_ONLY;
        }
    }

    /// <summary>
    /// Code 24 is the only message in this document with question severity, and its SV_QUESTION is
    /// paired with DF_MessageWithQuestion.
    /// </summary>
    public class IDS_QUESTION_OVERWRITE_FILE_LUT : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_QUESTION_OVERWRITE_FILE_LUT
        /// Description: Constructs a IDS_QUESTION_OVERWRITE_FILE_LUT BaseMessage instance
        /// </summary>
        public IDS_QUESTION_OVERWRITE_FILE_LUT(String param1)
            : base(Severity.SV_QUESTION)
        {
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 24;
            this.DialogFormat = DialogFormat.DF_MessageWithQuestion;
            // param1 is the single value available to the question text.
            this.AddParameter(param1);
        }
    }

    /// <summary>
    /// Error message with code 25 that carries one string parameter.
    /// </summary>
    public class IDS_ERR_CREATE_FOLDER : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERR_CREATE_FOLDER
        /// Description: Constructs a IDS_ERR_CREATE_FOLDER BaseMessage instance
        /// </summary>
        public IDS_ERR_CREATE_FOLDER(String param1)
            : base(Severity.SV_ERROR)
        {
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 25;
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
            this.AddParameter(param1);
        }
    }

    /// <summary>
    /// Codes 26 and 28 have the same two-parameter shape and differ in severity, error versus info,
    /// and in code.
    /// </summary>
    public class IDS_ERR_COPY_FILE : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERR_COPY_FILE
        /// Description: Constructs a IDS_ERR_COPY_FILE BaseMessage instance
        /// </summary>
        public IDS_ERR_COPY_FILE(String param1, String param2)
            : base(Severity.SV_ERROR)
        {
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 26;
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
            // param1 is added before param2, so the order of constructor arguments is the order of
            // parameters.
            this.AddParameter(param1);
            this.AddParameter(param2);
        }
    }
    
    /// <summary>
    /// Code 27 has no parameters and uses DF_MESSAGE_ONLY.
    /// </summary>
    public class IDS_ERR_INVALID_LUT : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_ERR_INVALID_LUT
        /// Description: Constructs a IDS_ERR_INVALID_LUT BaseMessage instance
        /// </summary>
        public IDS_ERR_INVALID_LUT()
            : base(Severity.SV_ERROR)
        {
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 27;
            this.DialogFormat = DialogFormat.DF_MESSAGE_ONLY;
        }
    }

    /// <summary>
    /// Info message with code 28, the highest code in the document; its fields match
    /// IDS_ERR_COPY_FILE except severity and code.
    /// </summary>
    public class IDS_INFO_COPY_FILE : BaseMessage
    {
        /// <summary>
        /// Constructor: IDS_INFO_COPY_FILE
        /// Description: Constructs a IDS_INFO_COPY_FILE BaseMessage instance
        /// </summary>
        public IDS_INFO_COPY_FILE(String param1, String param2)
            : base(Severity.SV_INFO)
        {
            this.ModuleName = "AttributeManager";
            this.MainModuleNumber = 31;
            this.SubModuleNumber = 5;
            this.MessageCode = 28;
            this.DialogFormat = DialogFormat.DF_MBCMessageCode;
            // As in code 26, param1 is added first and param2 second.
            this.AddParameter(param1);
            this.AddParameter(param2);
        }
    }
    
}
