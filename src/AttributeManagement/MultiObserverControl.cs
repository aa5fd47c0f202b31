/*
 * Drop-down editor that lists observer names from an IPropertyGridInfoProvider in a sorted checked
 * list. Names in the incoming semicolon-separated value start out checked. Each check change
 * updates listSelectedObservers at once, and SelectedObservers joins that list with semicolons
 * each time it is read, so no OK step is needed. Names from the incoming value that match no
 * listed observer are never unchecked and so stay in the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using MDLCommonInterfaces;

namespace torneTec.AttributeManagement
{
    public class MultiObserverControl : UserControl
    {
        internal IWindowsFormsEditorService Service { get; set; }
        private IPropertyGridInfoProvider infoProvider = null;
        /// <summary>
        /// Current selection in the order names were added; duplicates are kept out by the Contains
        /// checks in the ItemCheck handler.
        /// </summary>
        private List<string> listSelectedObservers = new List<string>();
        private string selectedObservers;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox checkedListBox1;

        public MultiObserverControl(IWindowsFormsEditorService service, object value, IPropertyGridInfoProvider pgInfoProvider)
        {
            infoProvider = pgInfoProvider;
            InitializeComponent();
            selectedObservers = (string)value;
            AssignSelectedObservers(selectedObservers);
            FillListBox();
            Service = service;
        }

        private void AssignSelectedObservers(string selObservers)
        {
            if (selObservers != null)
            {
                // For example "obs1;;obs2;" gives obs1 and obs2, because empty and whitespace-only
                // pieces are skipped.
                string[] selObserver = selObservers.Split(';');
                foreach (var observer in selObserver)
                {
                    if (!String.IsNullOrWhiteSpace(observer))
                        listSelectedObservers.Add(observer);
                }
            }
        }

        private void FillListBox()
        {
            string[] observerList = new string[1];
            // The provider replaces the array through the out parameter, so its initial
            // one-element array is never read.
            infoProvider.GetObserverNames(out observerList);
            foreach (var observerName in observerList)
            {
                // Blank names and names already listed are skipped, so each observer appears once.
                if ((!String.IsNullOrWhiteSpace(observerName)) && (!checkedListBox1.Items.Contains(observerName)))
                {
                    bool isSelected = listSelectedObservers.IndexOf(observerName) >= 0;
                    checkedListBox1.Items.Add(observerName, isSelected);
                }
            }   
        }

        public string SelectedObservers
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (var selObserver in listSelectedObservers)
                {
                    sb.Append(selObserver + ";");
                }
                // Each name is followed by a semicolon, and the last one is removed: ["a","b"]
                // builds "a;b;" and returns "a;b".
                if (sb.Length > 0)
                    sb = sb.Remove(sb.Length - 1, 1);
                return sb.ToString();
            }
        }

        /// <summary>
        /// ItemCheck is raised before the box changes, so the new state is taken from e.NewValue
        /// rather than from the list box.
        /// </summary>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            string observerName = checkedListBox1.Items[e.Index].ToString();
         
            if (e.NewValue == CheckState.Checked)
            {
                if (!listSelectedObservers.Contains(observerName))
                    listSelectedObservers.Add(observerName);
            }
            else
            {
                if (listSelectedObservers.Contains(observerName))
                    listSelectedObservers.Remove(observerName);
            }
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
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox1.Location = new System.Drawing.Point(0, 0);
            this.checkedListBox1.Margin = new System.Windows.Forms.Padding(0);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(182, 340);
            this.checkedListBox1.Sorted = true;
            this.checkedListBox1.TabIndex = 0;
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            // 
            // MultiObserverControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkedListBox1);
            this.Name = "MultiObserverControl";
            this.Size = new System.Drawing.Size(182, 340);
            this.ResumeLayout(false);
        }
    }
}
