/*
 * Changes DataGridView behaviour only when running on Mono and leaves it as is elsewhere. On Mono,
 * the constructor listens to the grid's own scroll bars and uses reflection to pass each value
 * change to the base grid's non-public scroll handlers, so the visible cells follow the bar. The
 * hiding HorizontalScrollingOffset setter moves the bar to match, and that move in turn fires the
 * same forwarding. Each selection-core override raises SelectionChanged after the base update.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Windows.Forms.VisualStyles;

namespace oblavia {
    public class DataGridViewEx : DataGridView {
        #region Instance fields
        /// <summary>
        /// These are looked up only on Mono and are null otherwise; the ValueChanged handlers that
        /// use them are also subscribed only on Mono.
        /// </summary>
        MethodInfo m_MiOnHScrollBarScroll;
        MethodInfo m_MiOnVScrollBarScroll;
        #endregion

        #region Constructors
        public DataGridViewEx() {
            if(MonoSupport.IsRunningOnMono) {
                HorizontalScrollBar.ValueChanged += new EventHandler(HorizontalScrollBar_ValueChanged);
                VerticalScrollBar.ValueChanged += new EventHandler(VerticalScrollBar_ValueChanged);
                m_MiOnHScrollBarScroll = typeof(DataGridView).GetMethod("OnHScrollBarScroll", BindingFlags.Instance | BindingFlags.NonPublic);
                m_MiOnVScrollBarScroll = typeof(DataGridView).GetMethod("OnVScrollBarScroll", BindingFlags.Instance | BindingFlags.NonPublic);
            }
        }
        #endregion

        /// <summary>
        /// This is declared with new, so the setter runs only when the grid is reached through a
        /// DataGridViewEx reference. ScrollBar.Value throws if the offset lies outside the bar's
        /// Minimum to Maximum range.
        /// </summary>
        public new int HorizontalScrollingOffset {
            get {
                return base.HorizontalScrollingOffset;
            }
            set {
                base.HorizontalScrollingOffset = value;
                if(MonoSupport.IsRunningOnMono) {
                    HorizontalScrollBar.Value = value;
                }
            }
        }

        protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected) {
            base.SetSelectedCellCore(columnIndex, rowIndex, selected);
            if(MonoSupport.IsRunningOnMono) {
                // The event is raised after each call of this method, so a change reaching it many
                // times raises the event many times.
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        protected override void SetSelectedColumnCore(int columnIndex, bool selected) {
            base.SetSelectedColumnCore(columnIndex, selected);
            if(MonoSupport.IsRunningOnMono) {
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        protected override void SetSelectedRowCore(int rowIndex, bool selected) {
            base.SetSelectedRowCore(rowIndex, selected);
            if(MonoSupport.IsRunningOnMono) {
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        #region Event subscribtion methods
        void HorizontalScrollBar_ValueChanged(object sender, EventArgs e) {
            if(MonoSupport.IsRunningOnMono) {
                // Reports the bar's current value as a ThumbPosition scroll, so the base handler
                // scrolls the grid to that value.
                ScrollEventArgs se = new ScrollEventArgs(ScrollEventType.ThumbPosition, HorizontalScrollBar.Value, ScrollOrientation.HorizontalScroll);
                m_MiOnHScrollBarScroll.Invoke(this, new object[] { HorizontalScrollBar, se });
            }
        }
        void VerticalScrollBar_ValueChanged(object sender, EventArgs e) {
            if(MonoSupport.IsRunningOnMono) {
                ScrollEventArgs se = new ScrollEventArgs(ScrollEventType.ThumbPosition, VerticalScrollBar.Value, ScrollOrientation.VerticalScroll);
                m_MiOnVScrollBarScroll.Invoke(this, new object[] { VerticalScrollBar, se });
            }
        }
        #endregion
    }
}
