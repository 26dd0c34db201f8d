/*
 * Encodes each function as action × 100 + object. Objects are 1 section, 2 node, 3 inspection and
 * 4 LS; actions are 1 new, 2 edit, 3 delete, 4 save, 5 cancel, 7 copy, 8 paste and 10 multiple
 * action. For example, NODE_Copy = 7 × 100 + 2 = 702, and Unknown is 0.
 */
namespace TORLATIX.App.ValvaRia.VX
{
  public enum NamedFunctions
  {
    Unknown = 0,

    SECTION_New = 101,
    NODE_New = 102,
    INSPECTION_New = 103,
    LS_New = 104,

    SECTION_Edit = 201,
    NODE_Edit = 202,
    INSPECTION_Edit = 203,
    LS_Edit = 204,

    SECTION_Delete = 301,
    NODE_Delete = 302,
    INSPECTION_Delete = 303,
    LS_Delete = 304,

    SECTION_Save = 401,
    NODE_Save = 402,
    INSPECTION_Save = 403,
    LS_Save = 404,

    SECTION_Cancel = 501,
    NODE_Cancel = 502,
    INSPECTION_Cancel = 503,
    LS_Cancel = 504,

    SECTION_Copy = 701,
    NODE_Copy = 702,
    INSPECTION_Copy = 703,
    LS_Copy = 704,

    SECTION_Paste = 801,
    NODE_Paste = 802,
    INSPECTION_Paste = 803,
    LS_Paste = 804,

    SECTION_Multiple_Action = 1001,
    NODE_Multiple_Action = 1002,
    INSPECTION_Multiple_Action = 1003,
    LS_Multiple_Action = 1004,
  }
}
