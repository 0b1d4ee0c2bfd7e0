/*
 * A small control that shows one token of an equation as colored text, sized to fit it, with a red
 * square standing in for an empty token. Its Type picks the color during painting. Clicking marks
 * it selected and raises OnChanged with its ID and EventType.Click. EquationElementEventArgs
 * carries that ID and event kind to listeners.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLMERIO
{
	/// <summary>
	/// Description of EquationElement.
	/// </summary>
	public class EquationElement : System.Windows.Forms.UserControl
	{
		
		/// <summary>
		/// Read only by the paint handler to choose the text color; changing it does not repaint by
		/// itself.
		/// </summary>
		public EquationElementType Type;
		public long ID;
		private string _Signature;
		/// <summary>
		/// Setting the text resizes the control at once, so its width tracks the text.
		/// </summary>
		public string Signature {
			get { return _Signature; }
			set {
				_Signature = value; UpdateSize();
			}
		}
		public event EquationElementEventHandler OnChanged;
		public object TypeValue;
		
		const int Indent = 0;
		
		private bool _Selected;
		/// <summary>
		/// The setter invalidates the control so the highlight is redrawn at once.
		/// </summary>
		public bool Selected {
			get {
				return _Selected;
			}
			set {
				_Selected = value;
				Invalidate();
			}			
		}
		
		private System.ComponentModel.IContainer components = null;
		
		public EquationElement()
		{
			InitializeComponent();
		}


		public EquationElement(string Signature, EquationElementType Type, long ID)
		{
			InitializeComponent();
			
			this.Signature = Signature;
			this.Type = Type;
			this.ID = ID;
			
			Font = new System.Drawing.Font("Tahoma", 8f, FontStyle.Bold);
			
			// Needed again because the Signature setter above measured the text with the default
			// font, before the bold Tahoma font was set.
			UpdateSize();
			
		}
		
		/// <summary>
		/// Height is fixed at 20. Width is the measured text width, or 6 when the text is empty so
		/// the placeholder square fits.
		/// </summary>
		private void UpdateSize()
		{


			Height = 20;
			
			if (Signature == string.Empty) {
				Width = 6;
			} else {
				
				Graphics g = CreateGraphics();
				float TextSize = g.MeasureString(Signature, Font).Width;
				g.Dispose();
				Width = (int)TextSize;
				
			}
			
		}

		
		void EquationElement_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			g.Clear(System.Drawing.Color.FromArgb(255,255,255));
			// Types not listed in the switch keep this default Color value.
			System.Drawing.Color TextColor = new System.Drawing.Color() ;
			
			switch (Type) {
				case EquationElementType.Numeric: TextColor = System.Drawing.Color.FromArgb(0,128,0); break;
				case EquationElementType.Result: TextColor = System.Drawing.Color.FromArgb(0,128,0); break;

				case EquationElementType.Function:
				case EquationElementType.FunctionOpeningBracket:
				case EquationElementType.FunctionClosingBracket:
				case EquationElementType.Comma:
					TextColor = System.Drawing.Color.FromArgb(0,0,255);
					break;
					
				case EquationElementType.ArgumentNumeric:
				case EquationElementType.ArgumentSpectrum:
					TextColor = System.Drawing.Color.FromArgb(160,0,160);
					break;
					
				case EquationElementType.OpeningBracket:
				case EquationElementType.ClosingBracket:
				case EquationElementType.Operator:
					TextColor = System.Drawing.Color.FromArgb(0,0,0);
					break;

				case EquationElementType.Spectrum:
					TextColor = System.Drawing.Color.FromArgb(255,128,0);
					break;
			}
			
			if (Signature == string.Empty) {
				if (_Selected)
					g.FillRectangle(System.Drawing.Brushes.LightSteelBlue, 0, 0, Width, Height);
				
				// The 6×6 square is centered vertically: with a height of 20 it starts at y = 7.
				g.FillRectangle(System.Drawing.Brushes.Red, 0, (Height - 6) / 2, 6, 6);
			} else {

				float TextHeight = g.MeasureString(Signature, Font).Height;
	
				// A Result token with text is never highlighted, though an empty one still is.
				if (_Selected && Type != EquationElementType.Result) {
					g.FillRectangle(System.Drawing.Brushes.LightSteelBlue, 0, 0, Width, Height);
				}
	
				using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(TextColor))
					g.DrawString(Signature, Font, brush, 0, (Height - TextHeight) / 2.0f);

			}
			
		}
		
		
		void EquationElement_Click(object sender, System.EventArgs e)
		{
			Selected = true;
			
			if (OnChanged != null) {
				EquationElementEventArgs args = new EquationElementEventArgs(ID, EventType.Click);
				OnChanged(this, args);
			}
			
		}
		

		/// <summary>
		/// The copy shares the same ID and OnChanged handlers, so a click on it reports the
		/// original's ID.
		/// </summary>
		public EquationElement Copy()
		{
			return new EquationElement(Signature, Type, ID){OnChanged = OnChanged, TypeValue = TypeValue};
			
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "EquationElement";
			this.Size = new System.Drawing.Size(50, 50);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.EquationElement_Paint);
			this.Click += new System.EventHandler(this.EquationElement_Click);
			this.ResumeLayout(false);
		}
	}
	
	
	public class EquationElementEventArgs : EventArgs
	{
		public long ElementID;
		public EventType EventTypeInstance;
		
		public EquationElementEventArgs(long ElementID, EventType EventTypeInstance)
		{
			this.ElementID = ElementID;
			this.EventTypeInstance = EventTypeInstance;			
		}
	}

}
