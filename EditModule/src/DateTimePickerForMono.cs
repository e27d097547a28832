using System;
using System.Drawing;
using System.Windows.Forms;
using oblavia;

namespace EditModule
{
    /// <summary>
    /// Enhance <see cref="DateTimePicker"/> to fit the text Good!
    /// http://stackoverflow.com/questions/558898/how-to-auto-size-a-datetimepicker-control-to-fit-its-data
    /// </summary>
    public class DateTimePickerForMono : DateTimePicker
    {
        /// <summary>
        ///  The default Size Of the control
        /// </summary>
        protected override Size DefaultSize
        {
            // On Mono, the width is fixed at 200. The height is the font height plus 5 pixels of
            // padding, which Linux needs to show the text fully.
            get
            {
                // MONO BUG : Size is not change when font height change :(
                // so took it manulaly for Mono.
                // In windows, the font height is the actual value, but in linux
                // you need to add some extra padding. so Add 5 to enhance the display

                if (MonoSupport.IsRunningOnMono)
                    return new Size(200, this.Font.Height + 5);

                return base.DefaultSize;
            }
        }

        /// <summary>
        /// Fix Size Of widnwos combobox using linux if the font change Good!
        /// http://stackoverflow.com/questions/558898/how-to-auto-size-a-datetimepicker-control-to-fit-its-data
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            // The same size as DefaultSize is reapplied after a font change, because Mono does not
            // resize the control on its own.
            if (MonoSupport.IsRunningOnMono)
                this.Size = new Size(200, this.Font.Height + 5);
        }
    }
}
