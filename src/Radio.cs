/*
 * Radio-style control drawn by images: setting Checked stores the flag and swaps the background
 * between the checked and unchecked resource images, which Zoom layout scales to fit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SOLMERIO.Properties;

namespace SOLMERIO
{
    public class Radio : UserControl
    {
        private bool _checked;

        [DefaultValue(false)]
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                BackgroundImage = value ? Resources.RadioChecked : Resources.RadioUnchecked;
            }
        }

        public Radio()
        {
            BackgroundImageLayout = ImageLayout.Zoom;
            Checked = false;
        }

        /// <summary>
        /// Clicking the control itself changes nothing here, so callers clear it through this or
        /// Checked.
        /// </summary>
        public void UnChecked()
        {
            Checked = false;
        }
    }
}
