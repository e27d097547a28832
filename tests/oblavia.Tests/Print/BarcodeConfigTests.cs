/*
 * Exercises the barcode configuration form through its private controls and handlers, reached with
 * Priv, and checks the rendered symbol by decoding it with ZXing. Pick selects a symbology by its
 * listed name. The tests then set data, call DrawBarcode or let the picture box paint, and read
 * back the image, the error label or the Barcode the form hands out. One theory checks how a
 * stored human-readable line is split into user text and layout choices and then rebuilt
 * unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TECIT.TBarCode;
using Xunit;
using ZXing;

namespace oblavia.Tests.Print
{
    public class BarcodeConfigTests
    {
        /// <summary>
        /// Combo items are matched by their ToString text. A name the form does not list throws, so
        /// the test fails instead of going on with whatever was selected.
        /// </summary>
        private static void Pick(frmBarcodeConfig form, string symbology)
        {
            ComboBox cb = Priv.Get<ComboBox>(form, "cbBarcodes");
            for (int i = 0; i < cb.Items.Count; i++)
                if (cb.Items[i].ToString() == symbology) { cb.SelectedIndex = i; return; }
            throw new InvalidOperationException(symbology + " is not offered");
        }

        [Fact]
        public void ChosenSymbologyIsDrawnAndHandedBack()
        {
            using (frmBarcodeConfig form = new frmBarcodeConfig())
            {
                Pick(form, "QRCode");
                form.BarcodeData = new[] { "LOT-42", "LOT-43" };
                form.Show();
                DataGridView dgv = Priv.Get<DataGridView>(form, "dgvBarcodeData");
                // The first data row is made current, so the drawn barcode carries its value,
                // LOT-42.
                dgv.CurrentCell = dgv.Rows[0].Cells[0];

                Priv.Call(form, "DrawBarcode");
                // Decoding the picture box image proves it holds a readable QR code, not just that
                // a drawing call happened.
                Result seen = new BarcodeReader().Decode((Bitmap)Priv.Get<PictureBox>(form, "pbBarcode").Image);

                // Clicking Finish must set DialogResult to OK and leave the chosen type and the
                // full data list on the form's properties.
                Priv.Call(form, "btnFinish_Click", form, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.NotNull(seen);
                Assert.Equal(BarcodeFormat.QR_CODE, seen.BarcodeFormat);
                Assert.Equal("LOT-42", seen.Text);
                Assert.Equal(BarcodeType.QRCode, form.Barcode.BarcodeType);
                Assert.Equal(new[] { "LOT-42", "LOT-43" }, form.BarcodeData);
                form.Close();
            }
        }

        [Theory]
        [InlineData(true, "Lot 42 ABC", "Lot 42", false)]
        [InlineData(false, "ABC Lot 42", "Lot 42", true)]
        [InlineData(true, "Lot 42 *ABC*", "Lot 42", false)]
        public void UserTextIsRecoveredFromTheHumanReadableLine(bool dataAtEnd, string line, string userText, bool dataFirst)
        {
            using (frmBarcodeConfig form = new frmBarcodeConfig())
            {
                Barcode barcode = new Barcode { BarcodeType = BarcodeType.Code39, Data = "ABC", HumanReadableText = line };
                form.DataAtEnd = dataAtEnd;
                form.Barcode = barcode;

                // The user's part is split off the line, and the boxes reflect that the line held
                // both user text and data.
                Assert.Equal(userText, Priv.Get<TextBox>(form, "tbHumanRead").Text);
                Assert.True(Priv.Get<CheckBox>(form, "chkbDisplayBoth").Checked);
                Assert.Equal(dataFirst, Priv.Get<CheckBox>(form, "chkbAfterData").Checked);
                // The line is rebuilt as it was.
                Assert.Equal(line, form.Barcode.HumanReadableText);
            }
        }

        [Fact]
        public void DataTheSymbologyCannotHoldIsReportedInPlainWords()
        {
            using (frmBarcodeConfig form = new frmBarcodeConfig())
            {
                Pick(form, "Code39");
                // Code 39's basic character set has no lower-case letters, so this data cannot be
                // encoded.
                form.Barcode.Data = "lower case";
                Priv.Call(form, "DrawBarcode");
                Assert.Equal("Invalid character for the selected code entered.", Priv.Get<Label>(form, "lblErrorDisplay").Text);

                // Empty data gets its own message, separate from the one for invalid characters.
                form.Barcode.Data = "";
                Priv.Call(form, "DrawBarcode");
                Assert.Equal("No data selected or input for the Barcode. Please enter or select valid data.", Priv.Get<Label>(form, "lblErrorDisplay").Text);
            }
        }
            [Fact]
        public void ThePreviewShowsTheChosenBarcodeAndThenRests()
        {
            using (frmBarcodeConfig form = new frmBarcodeConfig())
            {
                form.BarcodeData = new[] { "LOT-42" };
                form.Show();
                DataGridView dgv = Priv.Get<DataGridView>(form, "dgvBarcodeData");
                dgv.CurrentCell = dgv.Rows[0].Cells[0];
                Pick(form, "DataMatrix");
                PictureBox pb = Priv.Get<PictureBox>(form, "pbBarcode");
                int paints = 0, invalidated = 0;
                pb.Paint += (s, e) => paints++;
                pb.Invalidated += (s, e) => invalidated++;
                // Refresh invalidates once and paints at once. An Invalidated count of one shows
                // that the Paint handler does not invalidate again, which would keep the box
                // repainting.
                pb.Refresh();
                // One paint, and painting does not ask for the next one.
                Assert.Equal(1, paints);
                Assert.Equal(1, invalidated);

                using (Bitmap shot = new Bitmap(pb.Width, pb.Height))
                {
                    pb.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                    BarcodeReader reader = new BarcodeReader();
                    // TryHarder makes the reader spend more effort finding the symbol in a
                    // snapshot of the whole control.
                    reader.Options.TryHarder = true;
                    Result seen = reader.Decode(shot);
                    Assert.NotNull(seen);
                    Assert.Equal(BarcodeFormat.DATA_MATRIX, seen.BarcodeFormat);
                    Assert.Equal("LOT-42", seen.Text);
                }
                form.Close();
            }
        }
    }
}
