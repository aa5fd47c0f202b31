/* ----------------------------------------------------------------------- */
/* !! AUTO-GEN CODE !! DO NOT MODIFY !!
/* ----------------------------------------------------------------------- */

using torneTec.Visualization.PropertyGrid;
using System.ComponentModel;
using System.IO;
using System;

namespace torneTec.AttributeManagement
{
    /// <summary>
    /// Subattribute set for the node LensProfile, classified PGCameraLUT.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PGCameraLUT : PgSubAttributeSet
    {
        /// <summary>
        /// Initializes a new instance of the PGCameraLUT class.
        /// </summary>
        /// <param name="parent">The parent AttributeSet instance, containing the attributes.</param>
        /// <param name="parentAttributeSet">The parent, top-level PgAttributeSet instance.</param>
        public PGCameraLUT(AttributeSet parent, PgAttributeSet parentAttributeSet)
              : base(parent, parentAttributeSet)
        {
        }

        /// <summary>
        /// Gets or sets the attribute "lut_path".
        /// </summary>
        /// <remarks>
        /// path to LUT file.
        /// </remarks>
        [torneTec.Visualization.HelpID("AttributeManager.45b250cb.8052.4383.ad44.db3f6eee1869")]
        [LocalizableCategory("CATEGORY_SENSOR_LUT", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDisplayName("NAME_LUT_PATH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [LocalizableDescription("DESC_LUT_PATH", "torneTec.AttributeManagement.Properties.Resources", "AttributeManager")]
        [torneTec.Visualization.PropertyGrid.SortOrder(6)]
        [Editor(typeof(CSVFileBrowser), typeof(System.Drawing.Design.UITypeEditor))]
        public string LensProfileLUT
        {
            // Returns the stored text as saved by the setter, which is the %sensorres% form rather
            // than the path the user picked.
            get
            {
                return AttributeAssignmentHelper.GetElementAttributeValue<string>(this.Parent, "lut_path");
            }
            // Validates the chosen file, copies it into the active experiment's
            // Resources\Sensors\Camera folder, and stores the path with that folder's prefix
            // replaced by a %sensorres% placeholder. lut_path is written only when validation
            // passes and the folder exists or can be created.
            set
            {
                torneTec.Common.ServiceProvider.ServiceProvider serviceProvider = new torneTec.Common.ServiceProvider.ServiceProvider();
                //IPropertyGridInfoProvider interface used to validate the selected lookup table.
                MDLCommonInterfaces.IPropertyGridInfoProvider ipropertyGridInfoProvider = serviceProvider.GetService(typeof(MDLCommonInterfaces.IPropertyGridInfoProvider).GUID) as MDLCommonInterfaces.IPropertyGridInfoProvider;
                //IDSProjectManager interface used to get the working root of the active experiment.
                torneTec.ProjectExperimentInternalLib5.IDSProjectManager projectManagerExperimentInternal = serviceProvider.GetService(typeof(torneTec.ProjectExperimentInternalLib5.IDSProjectManager).GUID) as torneTec.ProjectExperimentInternalLib5.IDSProjectManager;
                // Starts false and is set through the ref argument of IsCSVLookUpTableValid. The
                // branch below depends on this flag alone.
                bool lutFormatCheck = false;
                //checking availablity of selected path and type of file is valid or not.
                ipropertyGridInfoProvider.IsCSVLookUpTableValid(value, ref lutFormatCheck);
                // For an invalid file, lut_path keeps its previous value and only
                // IDS_ERR_INVALID_LUT is submitted.
                if (lutFormatCheck)
                {
                    // The working root is read at assignment time, so the copy goes to whichever
                    // experiment is active when the value is set.
                    string scenarioWorkingDir = projectManagerExperimentInternal.GetActiveProject().GetActiveExperiment().WorkingRoot;
                    // Example: a WorkingRoot of D:\Work\Exp1 gives
                    // D:\Work\Exp1\Resources\Sensors\Camera\ as the target folder.
                    string sensorDirPath = scenarioWorkingDir + @"\Resources\Sensors\Camera\";
                    // Only the file name is kept. Files with the same name from different source
                    // folders therefore share one destination and replace each other under the
                    // rules below.
                    string sourceFileName = Path.GetFileName(value);
                    string destFilePath = sensorDirPath + sourceFileName;
                    // Create the Camera folder in the \Resources\Sensors folder
                    if (!Directory.Exists(sensorDirPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(sensorDirPath);
                        }
                        catch (Exception)
                        {
                            torneTec.AttributeManagement.Messages.MessageManagerAdapter.Instance.Submit(new torneTec.Messages.IDS_ERR_CREATE_FOLDER(sensorDirPath));
                            // Without the folder nothing can be copied, so the setter stops here
                            // and lut_path stays unchanged.
                            return;
                        }
                    }
                    if (File.Exists(destFilePath))
                    {
                        // String.Equals is ordinal and case-sensitive here. When the picked file
                        // is already the one in the Camera folder, no copy is attempted, so a file
                        // is never copied onto itself.
                        if (!value.Equals(destFilePath))
                        {
                            //get source file information.
                            FileInfo sourceFilrInfo = new FileInfo(value);
                            //get destination file information.
                            FileInfo destFilrInfo = new FileInfo(destFilePath);
                            // Copies only when the last write times differ. Equal timestamps are
                            // treated as the same file; differing ones overwrite the destination.
                            if (sourceFilrInfo.LastWriteTime != destFilrInfo.LastWriteTime)
                            {
                                //copy source file to destination
                                try
                                {
                                    File.Copy(value, destFilePath, true);
                                    torneTec.AttributeManagement.Messages.MessageManagerAdapter.Instance.Submit(new torneTec.Messages.IDS_INFO_COPY_FILE(sourceFileName, sensorDirPath));
                                }
                                catch (Exception)
                                {
                                    torneTec.AttributeManagement.Messages.MessageManagerAdapter.Instance.Submit(new torneTec.Messages.IDS_ERR_COPY_FILE(sourceFileName, sensorDirPath));
                                }
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // No overwrite flag is passed because the destination was just found
                            // missing. If the file appears in the meantime, the exception is
                            // handled by the catch below.
                            File.Copy(value, destFilePath);
                            torneTec.AttributeManagement.Messages.MessageManagerAdapter.Instance.Submit(new torneTec.Messages.IDS_INFO_COPY_FILE(sourceFileName, sensorDirPath));
                        }
                        catch (Exception)
                        {
                            torneTec.AttributeManagement.Messages.MessageManagerAdapter.Instance.Submit(new torneTec.Messages.IDS_ERR_COPY_FILE(sourceFileName, sensorDirPath));
                        }
                    }
                    // Reached from both the existing-file and new-file branches. Example:
                    // D:\Work\Exp1\Resources\Sensors\Camera\lut.csv becomes
                    // %sensorres%\Camera\lut.csv before it is stored.
                    value = destFilePath.Replace(scenarioWorkingDir + @"\Resources\Sensors", @"%sensorres%");
                    AttributeAssignmentHelper.SetElementAttributeValue<string>(this.Parent, "lut_path", value);
                }
                else
                {
                    torneTec.AttributeManagement.Messages.MessageManagerAdapter.Instance.Submit(new torneTec.Messages.IDS_ERR_INVALID_LUT());
                }
            }
        }
    }
}
