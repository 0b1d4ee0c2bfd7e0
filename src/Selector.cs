/*
 * Toggle control drawn by images: each click flips Checked, which swaps the background between the
 * on and off resource images with Zoom scaling, and then the base OnClick raises Click.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class Selector : UserControl
    {
        private bool _checked;

        [DefaultValue(false)]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                BackgroundImage = value ? Resources.SelectorOn : Resources.SelectorOff;
            }
        }

        public Selector()
        {
            BackgroundImageLayout = ImageLayout.Zoom;
            Checked = false;
        }

        protected override void OnClick(EventArgs e)
        {
            // Checked is flipped before base.OnClick so Click handlers already see the new state.
            Checked = !Checked;
            base.OnClick(e);
        }
    }
}
