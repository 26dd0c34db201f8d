/*
 * Contract through which callers read and write the editor form's field settings: caption, default
 * value, visibility, transfer and mandatory flags, view name, column key and transfer target.
 * Callers also reach its value-list BindingSource and variant AdvancedCombo. The value-list
 * binding, the variant list and the distribute-template flag can only be read.
 */
using TORLATIX.Core.UI;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.LightTemplateEditor
{
  /// <summary>
  /// Exposes properties, methods and events of the LightTemplateEditorForm
  /// </summary>
  public interface ILightTemplateEditorView
  {
    string Caption { get; set; }
    string DefaultValue { get; set; }
    bool IsVisible { get; set; }
    bool IsTransfer { get; set; }
    bool IsMandatory { get; set; }
    string ProgViewName { get; set; }
    string ColumnKey { get; set; }
    BindingSource ValueListBinding { get; }
    AdvancedCombo VariantList { get; }
    bool ConfirmButtonEnabled { get; set; }
    bool IsDistributeTemplateChecked { get; }
    bool IsValueColumnVisible { get; set; }
    string TransferTo { get; set; }
    bool IsEditableInLightTemplateEditor { get; set; }
  }
}
