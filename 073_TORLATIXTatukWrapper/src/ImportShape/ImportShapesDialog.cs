/*
 * Lets the user pick a folder of .shp files, choose one as the section layer and optionally
 * another as the node layer, and turn them into a new TatukGIS project in a destination folder.
 * Folder and combo events feed UpdateShapeFilesDataSource, UpdateProjectName and ValidateData.
 * ValidateData enables the OK button only once both mapping files exist at the SettingsProvider
 * paths and every field is filled in. Mapping files are picked through the menu, checked by
 * ValidateMappingFile and copied to those paths. On OK, CopyShapeFiles copies the chosen shapes,
 * their sibling files and the mappings to the destination. CreateProject then loads the copies as
 * layers and saves the project, whose path is left in ImportedProjectPath.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;

using TatukGIS.NDK;
using TatukGIS.NDK.WinForms;

namespace TORLATIX.TatukWrapper.ImportShape
{
  public partial class ImportShapesDialog : Form
  {
    #region Members
    /// <summary>
    /// Context key passed to every Translation.Txt call in this form; the last argument of each
    /// call is the fallback text.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.TatukWrapper.ImportShape.ImportShapesDialog";
    /// <summary>
    /// True once the user has typed a non-blank project name; while set, UpdateProjectName no
    /// longer overwrites the box with the section file's base name.
    /// </summary>
    private bool _projectNameChangedByUser;
    /// <summary>
    /// Last used folders, loaded in the constructor and written back through
    /// SettingsProvider.SaveSettings after each folder pick.
    /// </summary>
    private Settings _settings;

    #endregion Members


    public ImportShapesDialog()
    {
      InitializeComponent();
      // Assigning the two path boxes also raises their TextChanged handlers when the value
      // changes; the explicit calls below fill the combos and show the first validation message
      // even when no event fired.
      if (this.DesignMode == false)
      {
        _settings = SettingsProvider.GetSettings();
        sourcePathTextBox.Text = _settings.StartSourceLocation;
        destinationPathTextBox.Text = _settings.StartDestinationLocation;
        InitializeTranslations();
        UpdateShapeFilesDataSource();
        ValidateData();
      }
    }

    private void InitializeTranslations()
    {
      Text = Translation.Txt(CLASS_NAME, "DialogCaption", "Import shapes to project");
      lblNewProjectName.Text = Translation.Txt(CLASS_NAME, "lblNewProjectName", "New project name");
      lblNodeShapes.Text = Translation.Txt(CLASS_NAME, "lblNodeShapes", "Node shapes");
      lblSectionShapes.Text = Translation.Txt(CLASS_NAME, "lblSectionShapes", "Section shapes");
      lblSourceDirectory.Text = Translation.Txt(CLASS_NAME, "lblSourceDirectory", "Source directory");
      lblDestinationDirectory.Text = Translation.Txt(CLASS_NAME, "lblDestinationDirectory", "Destination directory");
      fileToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "ToolStripMenuItem", "File");
      defineSectionMappingToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "defineSectionMapping_ToolStripMenuItem", "Define section mapping");
      defineNodesMappingToolStripMenuItem.Text = Translation.Txt(CLASS_NAME, "defineNodesMappingToolStripMenuItem", "Define node mapping");
    }

    private void SelectSourceFolder()
    {
      string selectedFolder = SelectFolder(sourcePathTextBox.Text, Translation.Txt(CLASS_NAME, "DialogInfoSelectSourceFolder", "Select source folder"));
      // An empty result means the folder dialog was cancelled, so the path and the stored settings
      // stay as they were.
      if (selectedFolder != string.Empty)
      {
        sourcePathTextBox.Text = selectedFolder;
        // The folder is saved at once, so the next dialog opens on it even if this import is
        // cancelled.
        _settings.StartSourceLocation = sourcePathTextBox.Text;
        SettingsProvider.SaveSettings(_settings);
        UpdateShapeFilesDataSource();
      }
    }

    /// <summary>
    /// Each entry pairs the full path (Key, the combo's ValueMember) with the file name (Value, the
    /// text shown). A missing folder, or one with no .shp files, leaves the section combo empty.
    /// </summary>
    private void UpdateShapeFilesDataSource()
    {
      List<KeyValuePair<string, string>> sourcePairs = new List<KeyValuePair<string, string>>();
      if (Directory.Exists(sourcePathTextBox.Text))
      {
        var dirInfo = new DirectoryInfo(sourcePathTextBox.Text);
        foreach(FileInfo fileInfo in dirInfo.GetFiles("*.shp"))
          sourcePairs.Add(new KeyValuePair<string, string>(fileInfo.FullName, fileInfo.Name));
      }

      // ToArray takes a copy before the blank entry is inserted, so only the node combo offers an
      // empty choice. For a folder holding Pipes.shp and Manholes.shp, the section list is
      // [Pipes.shp, Manholes.shp] and the node list is ["", Pipes.shp, Manholes.shp]. Replacing
      // the section data source raises DataSourceChanged, which refreshes the project name and the
      // validation.
      sectionShapeFileCombo.DataSource = sourcePairs.ToArray();
      sourcePairs.Insert(0, new KeyValuePair<string, string>(string.Empty, string.Empty));
      // The blank first pair stands for "no node layer"; CopyShapeFiles recognises it by its empty
      // Key.
      nodeShapeFileCombo.DataSource = sourcePairs;
    }

    private void SelectDestinationFolder()
    {
      string selectedFolder = SelectFolder(destinationPathTextBox.Text, Translation.Txt(CLASS_NAME, "DialogInfoSelectDestinationFolder", "Select destination folder"));
      if (selectedFolder != string.Empty)
      {
        destinationPathTextBox.Text = selectedFolder;
        _settings.StartDestinationLocation = destinationPathTextBox.Text;
        SettingsProvider.SaveSettings(_settings);
      }
    } 

    /// <summary>
    /// Returns string.Empty when the user cancels, which both callers treat as "keep the current
    /// folder".
    /// </summary>
    private string SelectFolder(string startPath, string description)
    {
      FolderBrowserDialog fbDialog = new FolderBrowserDialog { ShowNewFolderButton = true, Description = description, SelectedPath = startPath};
      if (fbDialog.ShowDialog(this) == DialogResult.OK)
      {
        return fbDialog.SelectedPath;
      }
      return string.Empty;

    }

    private void UpdateProjectName()
    {
      if (_projectNameChangedByUser)
      {
        return;
      }
      // The cast yields null when nothing is selected, as when the section combo has no files.
      var current = sectionShapeFileCombo.SelectedItem as KeyValuePair<string,string>?;
      if (current == null)
      {
        projectNameTextBox.Text = string.Empty;
        return;
      }
      string projectName = current.Value.Value;
      // Drops the last four characters, the ".shp" extension, so "Pipes.shp" becomes "Pipes".
      projectNameTextBox.Text = projectName.Substring(0, projectName.Length - 4);
    }

    /// <summary>
    /// Checks run in a fixed order and only the first failure is shown in lblInfoMessage; OK stays
    /// disabled until every check passes.
    /// </summary>
    private bool ValidateData()
    {
      // The mapping files only exist here after being copied in through the two menu items.
      bool nodeMappingExists = File.Exists(SettingsProvider.NodeMappingPath);
      bool sectionMappingExists = File.Exists(SettingsProvider.SectionMappingPath);
      lblInfoMessage.Text = string.Empty;
      btnOk.Enabled = false;
      if (!nodeMappingExists && !sectionMappingExists)
      {
        lblInfoMessage.Text = Translation.Txt(CLASS_NAME, "InfoAddMappings", "Please add mappings files (use menu)");
        return false;
      }
      if (!nodeMappingExists)
      {
        lblInfoMessage.Text = Translation.Txt(CLASS_NAME, "InfoAddNodeMappings", "Please add node mapping (use menu)");
        return false;
      }
      if (!sectionMappingExists)
      {
        lblInfoMessage.Text = Translation.Txt(CLASS_NAME, "InfoAddSectionMappings", "Please add section mapping (use menu)");
        return false;
      }
      if (sectionShapeFileCombo.SelectedItem == null)
      {
        lblInfoMessage.Text = Translation.Txt(CLASS_NAME, "InfoSectionShapeFile", "Select shape file for section");
        return false;
      }
      if (!Directory.Exists(destinationPathTextBox.Text))
      {
        lblInfoMessage.Text = Translation.Txt(CLASS_NAME, "InfoDefineProjectFolder", "Please define existing path for new map project");
        return false;
      }
      if (string.IsNullOrWhiteSpace(projectNameTextBox.Text))
      {
        lblInfoMessage.Text = Translation.Txt(CLASS_NAME, "InfoDefineProjectName", "Please define new project name");
        return false;
      }
      // KeyValuePair equality compares both path and name, so the blank node entry never matches,
      // but picking the same file for both layers does.
      if (sectionShapeFileCombo.SelectedItem.Equals(nodeShapeFileCombo.SelectedItem))
      {
        lblInfoMessage.Text = Translation.Txt(CLASS_NAME, "InfoSelectDifferentShapeFiles", "Please select different shape files.");
        return false;
      }
      btnOk.Enabled = true;
      return true;
    }

    /// <summary>
    /// Shows openFileDialog, filtered to XML, and returns the path only if ValidateMappingFile
    /// accepts it for the given type; a cancelled dialog or a rejected file gives string.Empty.
    /// </summary>
    private string GetMappingFile(string text, string type)
    {
      if (openFileDialog.ShowDialog() != DialogResult.OK)
        return string.Empty;

      if (!ValidateMappingFile(openFileDialog.FileName, type))
      {
        MessageBox.Show(Translation.Txt(CLASS_NAME, "MessageIncorectMappingFile", "Selected file contains incorrect data"));
        return string.Empty;
      }
      return openFileDialog.FileName;
    }

    /// <summary>
    /// A file is accepted only when a fieldmapping element after wincanmap has ValvaRiaMappingType
    /// equal to type. Any read or parse error counts as invalid.
    /// </summary>
    private bool ValidateMappingFile(string fileName, string type)
    {
      try
      {
        using (var stream = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read))
        {
          using (var reader = XmlReader.Create(stream))
          {

            if (reader.ReadToFollowing("wincanmap"))
            {        
              if (reader.ReadToFollowing("fieldmapping"))
              {
                // Only the first fieldmapping element is examined; a missing attribute gives null,
                // which never equals the requested type.
                string attribute = reader.GetAttribute("ValvaRiaMappingType");
                if (attribute == type)
                {
                  // Returning from inside the using blocks still disposes the reader and the
                  // stream.
                  return true;
                }
              }
            }
            reader.Close();
            stream.Close();
          }
        }
      }
      catch
      {
      }
      return false;
    }

    /// <summary>
    /// Copies the selected layers into the destination folder and returns the destination .shp
    /// paths: the section file first, then the node file if one was chosen.
    /// </summary>
    ICollection<string> CopyShapeFiles()
    {
      var filesToReturn = new List<string>();

      // copy section shape file + mapping
      var shapeSourceDi = new DirectoryInfo(sourcePathTextBox.Text);

      //copy section files
      var selectedSectionFile = (KeyValuePair<string, string>)sectionShapeFileCombo.SelectedItem;
      // The cast relies on the OK button, which ValidateData enables only while a section file is
      // selected.
      FileInfo sourceSectionFi = new FileInfo(selectedSectionFile.Key);
      // The pattern matches the base name with any extension, so "Pipe.*" leaves out files like "Pipes.shp".
      var sourceFilesInfo = shapeSourceDi.GetFiles(sourceSectionFi.Name.Substring(0, sourceSectionFi.Name.Length - 4) + ".*");
      // Every sibling found, for Pipes.shp for example Pipes.shx and Pipes.dbf, is copied,
      // overwriting files of the same name.
      foreach (var info in sourceFilesInfo)
      {
        File.Copy(info.FullName, Path.Combine(destinationPathTextBox.Text, info.Name), true);
      }

      //copy mapping file
      File.Copy(SettingsProvider.SectionMappingPath, Path.Combine(destinationPathTextBox.Text, Path.GetFileNameWithoutExtension(sourceSectionFi.Name) + ".valvaria.xml"), true);
      // The returned path points at the copy, so the project refers to files in the destination
      // folder, not the source.
      filesToReturn.Add(Path.Combine(destinationPathTextBox.Text, sourceSectionFi.Name));

      var selectedNodePair = (KeyValuePair<string, string>)nodeShapeFileCombo.SelectedItem;
      // An empty Key is the blank entry, meaning no node layer.
      if (selectedNodePair.Key != string.Empty)
      {
        FileInfo sourceNodeFi = new FileInfo(selectedNodePair.Key);
        sourceFilesInfo = shapeSourceDi.GetFiles(sourceNodeFi.Name.Substring(0, sourceNodeFi.Name.Length - 4) + ".*");
        foreach (var info in sourceFilesInfo)
        {
          File.Copy(info.FullName, Path.Combine(destinationPathTextBox.Text, info.Name), true);
        }

        //copy mapping file
        File.Copy(SettingsProvider.NodeMappingPath, Path.Combine(destinationPathTextBox.Text, Path.GetFileNameWithoutExtension(sourceNodeFi.Name) + ".valvaria.xml"), true);
        filesToReturn.Add(Path.Combine(destinationPathTextBox.Text, sourceNodeFi.Name));
      }
      return filesToReturn;
    }
    
    /// <summary>
    /// Builds the project in a viewer created only for this call and disposed afterwards. A null
    /// layer aborts with an exception naming the file, which BtnOk_Click shows. The project is
    /// saved as &lt;destination&gt;\&lt;project name&gt;.ttkgp and that path is returned.
    /// </summary>
    string CreateProject(ICollection<string>shapeFiles)
    {
      
      using (TGIS_ViewerWnd viewer = new TGIS_ViewerWnd())
      {
        foreach (string fileName in shapeFiles)
        {
          var layer = TGIS_Utils.GisCreateLayer(null, fileName);
          if (layer == null)
          {
            throw new Exception(Translation.Txt(CLASS_NAME, "FailedToImportProject", "Failed importing project on shape file {0}", fileName));
          }
          viewer.Add(layer);
        }
        string projectPath = Path.Combine(destinationPathTextBox.Text, projectNameTextBox.Text + ".ttkgp");
        viewer.SaveProjectAs(projectPath);
        return projectPath;
      }
    }

    #region Events

    private void DestinationPathTextBox_TextChanged(object sender, EventArgs e)
    {
      ValidateData();
    }

    private void BtnDestFolder_Click(object sender, EventArgs e)
    {
      SelectDestinationFolder();
      ValidateData();
    }

    private void TbDestinationPath_DoubleClick(object sender, EventArgs e)
    {
      SelectDestinationFolder();
      ValidateData();
    }

    private void TbSourcePath_DoubleClick(object sender, EventArgs e)
    {
      SelectSourceFolder();
    }

    /// <summary>
    /// Runs on every change, whether typed or set by SelectSourceFolder, and rebuilds both combos.
    /// </summary>
    private void SourcePathTextBox_TextChanged(object sender, EventArgs e)
    {
      UpdateShapeFilesDataSource();
    }

    private void BtnSrcFolder_Click(object sender, EventArgs e)
    {
      SelectSourceFolder();
    }

    private void SectionShapeFileCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateProjectName();
      ValidateData();
    } 

    private void SectionShapeFileCombo_DataSourceChanged(object sender, EventArgs e)
    {
      UpdateProjectName();
      ValidateData();
    }

    private void nodeShapeFileCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
      ValidateData();
    }

    private void projectNameTextBox_KeyUp(object sender, KeyEventArgs e)
    {
      // Clearing the box resets the flag, so the next section choice fills the name in again.
      _projectNameChangedByUser = !string.IsNullOrWhiteSpace(projectNameTextBox.Text);
      ValidateData();
    }

    private void DefineSectionMappingToolStripMenuItem_Click(object sender, EventArgs e)
    {
      string text = Translation.Txt(CLASS_NAME, "SelectSectionMappingFile", "Select file with section mapping");
      // "sections" must equal the ValvaRiaMappingType attribute of the chosen file for it to be
      // accepted.
      string fileName = GetMappingFile(text, "sections");
      if (string.IsNullOrWhiteSpace(fileName))
        return;

      // Replaces the stored section mapping; ValidateData may then enable OK.
      File.Copy(fileName, SettingsProvider.SectionMappingPath, true);
      ValidateData();
    }

    private void DefineNodesMappingToolStripMenuItem_Click(object sender, EventArgs e)
    {
      string text = Translation.Txt(CLASS_NAME, "SelectNodeMappingFile", "Select file with node mapping");
      // Node mapping files must carry ValvaRiaMappingType "manholes".
      string fileName = GetMappingFile(text, "manholes");
      if (string.IsNullOrWhiteSpace(fileName))
        return;

      File.Copy(fileName, SettingsProvider.NodeMappingPath, true);
      ValidateData();
    }

    private void BtnOk_Click(object sender, EventArgs e)
    {
      try
      {
        // Copying must come first, because CreateProject opens the destination paths that
        // CopyShapeFiles returns.
        ICollection<string> shapePaths = CopyShapeFiles();
        this.ImportedProjectPath = CreateProject(shapePaths);
        DialogResult = DialogResult.OK;
      }
      catch(Exception ex)
      {
        MessageBox.Show(ex.Message);
        // btnOk has DialogResult OK, so the click would close the form; resetting it to None keeps
        // the dialog open after the error is shown.
        DialogResult = DialogResult.None;
      }
    }

    #endregion Events
  }
}
