/*
 * Drop-down editor that lists every connection name from the ISensorSimConnections service as a
 * checkbox. Entries named in the incoming comma-separated value start out checked. Clicking OK
 * first rebuilds the comma-separated string from the checked items and then closes the drop-down.
 * The editor reads that string through SelectedConnection afterwards. Until OK is clicked that
 * string stays null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.Common.ServiceProvider;
using MDLCommonInterfaces;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// This class implements the dialog-editor for the multi instance list, which can be set in the propertygrids. 
    /// </summary>
    public class MultiInstanceControl : UserControl
    {
        internal IWindowsFormsEditorService Service { get; set; }
        /// <summary>
        /// True only while the constructor runs; during that time the update handler keeps the list
        /// parsed from the incoming value instead of reading the check boxes.
        /// </summary>
        private bool m_initializing;
        /// <summary>
        /// Holds the selected connection names, first from the incoming value and after OK from the
        /// checked items.
        /// </summary>
        private ArrayList selectedConnectionsList;
        private string selectedConnections;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox gb_listBox;
        private System.Windows.Forms.Button b_selAll;
        private System.Windows.Forms.Button b_desSelAll;
        private System.Windows.Forms.Button b_Ok;

        public MultiInstanceControl(IWindowsFormsEditorService service, object value)
        {
            m_initializing = true;
            Service = service;
            string selInstances = (string)value;
            InitializeComponent();
            var allConnList = new ArrayList();
            selectedConnectionsList = new ArrayList();
            // This must run before the matching loop below, which checks the boxes from the list
            // it fills.
            assingSelectedConnections(selInstances);
            var provider = new ServiceProvider();
            var connInfoProvider = provider.GetService(typeof(ISensorSimConnections).GUID) as ISensorSimConnections;
            var connNames = connInfoProvider.ConnectionNames;
            for (int i = 0; i < connNames.Length; i++)
            {
                allConnList.Add(connNames[i]);
            }
            foreach (var connection in allConnList)
            {
                gb_listBox.Items.Add(connection);
            }

            if (selectedConnectionsList.Count>0)
            {
                foreach (var selectedConnection in selectedConnectionsList)
                {
                    for (int i = 0; i < allConnList.Count; i++)
                    {
                        // Matching is an exact, case-sensitive string comparison, so a value entry
                        // only checks a box when it is spelled exactly like the connection name.
                        if (allConnList[i].Equals(selectedConnection))
                        {
                            gb_listBox.SetItemChecked(i, true);
                        }
                    }
                }
            }
            m_initializing = false;
        }

        /// <summary>
        /// Returns the string representation of the selected connections delimited with ','.
        /// </summary>
        public string SelectedConnection
        {
            get
            {
                return selectedConnections;
            }
        }

        /// <summary>
        /// Entries are not trimmed: "A, B" yields "A" and " B", and " B" will not match a
        /// connection named "B". Blank or whitespace-only pieces, such as the empty piece after a
        /// trailing comma, are dropped.
        /// </summary>
        private void assingSelectedConnections(string selectedConnections)
        {
            if (selectedConnections != null)
            {
                string[] selConnections = selectedConnections.Split(',');
                foreach (var selInst in selConnections)
                {
                    if (!String.IsNullOrWhiteSpace(selInst))
                        selectedConnectionsList.Add(selInst);
                }
            }
        }

        public void b_SelAll_Clicked(Object sender, EventArgs e)
        {
            for (int i = 0; i < gb_listBox.Items.Count; i++)
            {
                gb_listBox.SetItemChecked(i, true);
            }
        }

        public void b_DesSelAll_Clicked(Object sender, EventArgs e)
        {
            for (int i = 0; i < gb_listBox.Items.Count; i++)
            {
                gb_listBox.SetItemChecked(i, false);
            }
        }

        public void b_Ok_Clicked(Object sender, EventArgs e)
        {
            // Runs after updateSensorSimConnectionMap because that handler is subscribed to the OK
            // click first, so the string is ready before the drop-down closes.
            Service.CloseDropDown();
        }

        private void updateSensorSimConnectionMap(Object sender, EventArgs e)
        {
            if (!m_initializing)
            {
                selectedConnectionsList.Clear();
                foreach (var item in gb_listBox.CheckedItems)
                {
                    selectedConnectionsList.Add(item.ToString());
                }
            }
            // A comma follows each entry that differs from the last one, so ["A","B","C"] gives
            // "A,B,C" and an empty list gives "".
            string value = "";
            if (selectedConnectionsList.Count > 0)
            {
                foreach (var selectedInstance in selectedConnectionsList)
                {
                    value += selectedInstance;
                    if (!selectedInstance.Equals(selectedConnectionsList[selectedConnectionsList.Count - 1]))
                        value += ",";
                }
            }
            selectedConnections = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gb_listBox = new System.Windows.Forms.CheckedListBox();
            this.b_selAll = new System.Windows.Forms.Button();
            this.b_desSelAll = new System.Windows.Forms.Button();
            this.b_Ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // gb_listBox
            // 
            this.gb_listBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_listBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gb_listBox.CheckOnClick = true;
            this.gb_listBox.FormattingEnabled = true;
            this.gb_listBox.HorizontalScrollbar = true;
            this.gb_listBox.Location = new System.Drawing.Point(3, 36);
            this.gb_listBox.Name = "gb_listBox";
            this.gb_listBox.Size = new System.Drawing.Size(177, 152);
            this.gb_listBox.TabIndex = 45;
            // 
            // b_selAll
            // 
            this.b_selAll.Location = new System.Drawing.Point(3, 3);
            this.b_selAll.Name = "b_selAll";
            this.b_selAll.Size = new System.Drawing.Size(83, 27);
            this.b_selAll.TabIndex = 46;
            this.b_selAll.Text = "Select All";
            this.b_selAll.UseVisualStyleBackColor = true;
            this.b_selAll.Click += new System.EventHandler(this.b_SelAll_Clicked);
            // 
            // b_desSelAll
            // 
            this.b_desSelAll.Location = new System.Drawing.Point(92, 3);
            this.b_desSelAll.Name = "b_desSelAll";
            this.b_desSelAll.Size = new System.Drawing.Size(88, 26);
            this.b_desSelAll.TabIndex = 47;
            this.b_desSelAll.Text = "Deselect All";
            this.b_desSelAll.UseVisualStyleBackColor = true;
            this.b_desSelAll.Click += new System.EventHandler(this.b_DesSelAll_Clicked);
            // 
            // b_Ok
            // 
            this.b_Ok.Location = new System.Drawing.Point(128, 194);
            this.b_Ok.Name = "b_Ok";
            this.b_Ok.Size = new System.Drawing.Size(52, 23);
            this.b_Ok.TabIndex = 48;
            this.b_Ok.Text = "OK";
            this.b_Ok.UseVisualStyleBackColor = true;
            this.b_Ok.Click += new System.EventHandler(this.updateSensorSimConnectionMap);
            this.b_Ok.Click += new System.EventHandler(this.b_Ok_Clicked);
            // 
            // MultiInstanceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.b_Ok);
            this.Controls.Add(this.b_desSelAll);
            this.Controls.Add(this.b_selAll);
            this.Controls.Add(this.gb_listBox);
            this.Name = "MultiInstanceControl";
            this.Size = new System.Drawing.Size(183, 220);
            this.ResumeLayout(false);
        }
    }
}
