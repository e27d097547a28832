/*
 * A Panel that, when running on Mono, reads ScrollableControl's private sizegrip field by
 * reflection and hides that grip again each time it becomes visible; it also swallows mouse-wheel
 * input.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml.Serialization;

namespace EditModule
{
	public  class cScrollPanel : Panel
	{
        public cScrollPanel()
        {
            if (oblavia.MonoSupport.IsRunningOnMono)
            {
                System.Reflection.FieldInfo fi = typeof(ScrollableControl).GetField("sizegrip", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                Control sizegrip = (Control)fi.GetValue(this);
                sizegrip.VisibleChanged +=new  EventHandler(this.sizegrip_VisibleChanged);
            }
        }

        void sizegrip_VisibleChanged(object sender, EventArgs e)
        {
            if ((sender as System.Windows.Forms.Control).Visible)
            {
                (sender as System.Windows.Forms.Control).Visible = false;
            }
        }

        /// <summary>
        /// The base handler is never called, so the wheel neither scrolls the panel nor raises its
        /// MouseWheel event.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
        }

    }
}
