using System;
using System.IO;
using unvell.ReoGrid;
using Xunit;
using VXApp = TORLATIX.App.ValvaRia.VX;

namespace VXForms.Tests
{
    /// <summary>The work report's sheet (ReoGridWrapper, as WorkReportEditorDialog loads a work process's template): its cells.</summary>
    public class WorkReportSheetTests
    {
        /// <summary>An edit of a cell that a function fills (VALVARIA) was replaced by the function check's True.</summary>
        [Fact]
        public void An_edit_of_a_filled_cell_keeps_the_typed_value()
        {
            string file = Template(book => book.AddWorksheet("Report").Cell("B2").Value = "{VALVARIA(\"SECTION\", \"OBJ_Key\")}");
            using (var control = new ReoGridControl())
            {
                var wrapper = new VXApp.ReoGridWrapper(control, file);
                wrapper.ExecuteFunction += function => new VXApp.ReoGridWrapper.ReogridFunctionReturnValue { Data = "H1" };
                Assert.True(wrapper.TryLoadFile(file, out Exception exception), exception?.Message);
                Worksheet sheet = control.CurrentWorksheet;
                Assert.Equal("H1", sheet.Cells["B2"].Data);
                sheet.EditCell(sheet.Cells["B2"], "H1a");
                Assert.Equal("H1a", sheet.Cells["B2"].Data);
            }
        }

        /// <summary>A template whose first sheet is not stored as sheet1.xml (its first sheet deleted) threw on opening.</summary>
        [Fact]
        public void A_template_whose_first_sheet_was_deleted_opens()
        {
            string file = Template(book =>
            {
                book.AddWorksheet("Old");
                book.AddWorksheet("Report").Cell("A1").Value = "Section";
            });
            using (var book = new ClosedXML.Excel.XLWorkbook(file))
            {
                book.Worksheet("Old").Delete();
                book.Save();
            }
            using (var control = new ReoGridControl())
            {
                var wrapper = new VXApp.ReoGridWrapper(control, file);
                Assert.True(wrapper.TryLoadFile(file, out Exception exception), exception?.Message);
                Assert.Equal("Section", control.CurrentWorksheet.Cells["A1"].Data);
            }
        }

        private static string Template(Action<ClosedXML.Excel.XLWorkbook> fill)
        {
            string file = Path.Combine(Path.GetTempPath(), "workreport-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var book = new ClosedXML.Excel.XLWorkbook())
            {
                fill(book);
                book.SaveAs(file);
            }
            return file;
        }
    }
}
