/*
 * A draggable marker control that reports user actions through OnChanged, with the kind of change
 * in CalibrationLineEventArgs. The control itself writes only Left, YLable, AssignWaveLength and
 * IsInvertLable. WaveLength and CCDPx are public for the owner to keep. Every report goes through
 * Generate, which does nothing when no handler is attached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
    public delegate void CalibrationLineEventHandler(object sender, CalibrationLineEventArgs e);

    public class CalibrationLineEventArgs : EventArgs
    {
        public CalibrationLineEventType EventType;

        public CalibrationLineEventArgs(CalibrationLineEventType EventType)
        {
            this.EventType = EventType;
        }
    }

    // Калибровочная линия на панели калибровки. Перетаскивание: влево-вправо - линия, вверх-вниз - подпись;
    // двойной щелчок - ввод требуемой длины волны (Enter); правая кнопка - удалить линию
    public class SliderH : Control
    {
        public float WaveLength;                // где стоит линия, нм
        /// <summary>
        /// -1 is compared exactly in OnPaint and OnDoubleClick to mean unassigned.
        /// </summary>
        public float AssignWaveLength = -1;     // требуемая длина волны, нм; -1 - не задана
        public int CCDPx;                       // пиксель ПЗС под линией
        public float YLable;                    // верх подписи в окне спектров
        public bool IsInvertLable;              // подпись слева от линии (линия в правой половине)

        public event CalibrationLineEventHandler OnChanged;

        /// <summary>
        /// Control.MousePosition is in screen coordinates, so deltas stay correct while the drag
        /// itself moves the control and its client coordinates.
        /// </summary>
        private Point LastMousePosition;
        private bool IsDragged;

        public SliderH()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackgroundImage = Properties.Resources.SliderBackGround;
            Size = BackgroundImage.Size;
            Cursor = Cursors.SizeAll;
        }

        private void Generate(CalibrationLineEventType EventType)
        {
            if (OnChanged != null)
                OnChanged(this, new CalibrationLineEventArgs(EventType));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A 3-pixel bar, centred and inset 3 px top and bottom; it is gray while unassigned
            // and steel blue once a wavelength is set.
            e.Graphics.FillRectangle(AssignWaveLength == -1 ? Brushes.Gray : Brushes.SteelBlue, Width / 2 - 1, 3, 3, Height - 6);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // Recomputed on every move, drags included. Example: in an 800-px parent, Left = 401
            // gives true.
            IsInvertLable = Parent != null && Left > Parent.Width / 2;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            LastMousePosition = MousePosition;
            // Only the left button starts a drag, so a right press cannot move the line before
            // removal.
            IsDragged = e.Button == MouseButtons.Left;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!IsDragged)
                return;
            Point p = MousePosition;
            int dx = p.X - LastMousePosition.X;
            int dy = p.Y - LastMousePosition.Y;
            LastMousePosition = p;
            if (dx != 0)
            {
                // Horizontal motion moves the control itself, while vertical motion only shifts
                // the label offset.
                Left += dx;
                Generate(CalibrationLineEventType.WaveLengthChanged);
            }
            if (dy != 0)
            {
                YLable += dy;
                Generate(CalibrationLineEventType.LablePositionChanged);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            IsDragged = false;
            // Remove is raised on a right release; the control does not remove itself.
            if (e.Button == MouseButtons.Right)
                Generate(CalibrationLineEventType.Remove);
        }

        // правая кнопка удаляет линию: меню панели (WM_CONTEXTMENU уходит к родителю) здесь не показывать
        protected override void WndProc(ref Message m)
        {
            if (m.Msg != 0x007B)
                base.WndProc(ref m);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            Form f = new Form();
            TextBox tb = new TextBox();
            f.FormBorderStyle = FormBorderStyle.None;
            f.StartPosition = FormStartPosition.Manual;
            f.ShowInTaskbar = false;
            // A borderless popup is placed just below the control in screen coordinates and sized
            // to the text box.
            f.Location = PointToScreen(new Point(0, Height));
            f.ClientSize = tb.Size;
            if (AssignWaveLength != -1)
                tb.Text = AssignWaveLength.ToString();
            tb.KeyDown += delegate (object sender, KeyEventArgs ke)
            {
                float v;
                // float.TryParse uses the current culture, so the decimal separator follows the
                // system locale. Enter with unparsable text closes without a change.
                if (ke.KeyCode == Keys.Enter && float.TryParse(tb.Text, out v))
                {
                    AssignWaveLength = v;
                    Invalidate();
                    Generate(CalibrationLineEventType.NewWaveLengthAssigned);
                }
                if (ke.KeyCode == Keys.Enter || ke.KeyCode == Keys.Escape)
                    f.Close();
            };
            f.Controls.Add(tb);
            // ShowDialog is modal, owned by the containing form, and the popup is disposed once it
            // closes.
            f.ShowDialog(FindForm());
            f.Dispose();
        }
    }
}
