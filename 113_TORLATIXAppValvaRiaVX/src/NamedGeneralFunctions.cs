/*
 * General actions numbered from 101 with gaps; no member holds 106 or 109, so the values are not
 * contiguous.
 */
namespace TORLATIX.App.ValvaRia.VX
{
  public enum NamedGeneralFunctions
  {
    Unknown = 0,
    DataObjectNew = 101,
    DataObjectEdit = 102,
    DataObjectDelete = 103,
    DataObjectSave = 104,
    DataObjectCancel = 105,
    DataObjectCopy = 107,
    DataObjectPaste = 108,
    DataObjectMultipleAction = 110,
    DataObjectValidate = 111,
    DataObjectTransferData = 112,
    DataObjectExecuteQuery = 113,
  }
}
