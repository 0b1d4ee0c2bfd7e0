/*
 * Draws a clickable periodic table in a tool window and turns the spectral lines of chosen element
 * states into screen points for a spectrum view. Painting lays the table on a 20-by-13 grid,
 * rescales the fonts to fit, and records each element cell in ClickArea. A non-left click finds
 * the cell under the cursor, loads that element's lines from an XML file on first use and opens a
 * menu of its states. Toggling a menu item flips the state's Visible flag, records whether a line
 * strip is added or removed, and rebuilds ElementsCache through UpdateCache, which then raises
 * OnCacheFilled. UpdateCache takes its window geometry from the args stored by
 * OnSpectrumsViewerUnitUpdateGraphicData, so that call must come before any menu toggle.
 */
using System.Windows.Forms;
using System.Xml;
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Globalization;


namespace SOLMERIO
    {
    public partial class ElementsTable : Form
        {
        /// <summary>
        /// All elements in atomic-number order, so an element's index is its number minus one (H at
        /// 0, Mt at 108). The paint code and ShowElementMenu both rely on this. The list is filled
        /// once by InitElements, and each element's States list stays empty until it is loaded on
        /// demand.
        /// </summary>
        public List<Element> Elements;
        /// <summary>
        /// Holds the screen rectangle and atomic number of every element cell drawn in the last
        /// paint. It is cleared at the start of each paint, so it always matches the current panel
        /// size.
        /// </summary>
        List<ClickInfo> ClickArea;

        /// <summary>
        /// UI text that LocalizeDlg replaces. strShowIon takes the element symbol and the ion
        /// charge; strShowAtom takes only the symbol.
        /// </summary>
        private string strError                = "Error";
        private string strWrongFileForm        = "Wrong File Format";
        private string strInvalidLine          = "This Element Has No Spectral Lines In The Device Spectral Range";
        private string strInfo                 = "Information";
        private string strShowIon              = "Show {0}[{1}+]";
        private string strShowAtom             = "Show {0}";
        private string strActin                = "Actinides";
        private string strLant                 = "Lanthanides";
        private string strPerTab               = "Periodic Table";

        /// <summary>
        /// Base fonts. panel_Paint replaces each one with a rescaled copy on every paint, so their
        /// sizes follow the panel size rather than these starting values.
        /// </summary>
        Font SymbolFont;
        Font LargeFont;
        Font NormalFont;
        Font NormalFontBold;
        Font SmallFont;

        /// <summary>
        /// Category fill colours. Each element keeps one in its color field, which UpdateCache
        /// darkens to colour its lines. The paint code passes the same fields to FillElementCell
        /// explicitly.
        /// </summary>
        Color clrH;
        Color clrHe;
        Color clrLi;
        Color clrBe;
        Color clrB;
        Color clrCe;
        Color clrTh;
        Color clrSc;
        Color clrO;

        /// <summary>
        /// Rebuilt by ShowElementMenu each time it opens, with one item per state of the clicked
        /// element.
        /// </summary>
        ContextMenuStrip _ContextMenu;

        /// <summary>
        /// Pixel-ready line positions for every visible state. The whole list is rebuilt on each
        /// UpdateCache and announced through OnCacheFilled.
        /// </summary>
        public List<DecimatedState> ElementsCache;

        /// <summary>
        /// Raised at the end of every UpdateCache. It is invoked directly, so a handler has to be
        /// attached before the first update.
        /// </summary>
        public event OnCacheFilledEventHandler OnCacheFilled;

        /// <summary>
        /// Latest geometry from the spectrum viewer. UpdateCache changes its window height and line
        /// count in place when a strip is added or removed.
        /// </summary>
        SpectrumViewerEventArgs ugdea;

        /// <summary>
        /// Pending strip change. tsmi_Click sets it, and UpdateCache applies it and then resets it
        /// to None, so a plain geometry update leaves the height alone.
        /// </summary>
        ElementAction ClickResult;

        /// <summary>
        /// The colour fields are assigned before InitElements because CreateElement copies their
        /// values into each element. If they were assigned later, every element would keep the
        /// default colour. The fonts set here only seed the first paint, which rescales them.
        /// </summary>
        public ElementsTable()
            {
            InitializeComponent();
            this.Elements = new List<Element>();
            ClickArea = new List<ClickInfo>();

            SymbolFont = new Font("Tahoma", 16, FontStyle.Bold);
            this.LargeFont = new Font("Tahoma", 16, FontStyle.Bold);  
            this.NormalFont = new Font("Tahoma", 12);
            this.NormalFontBold = new Font("Tahoma", 12, FontStyle.Bold);
            this.SmallFont = new Font("Tahoma", 8, FontStyle.Bold);

            this.clrH   = Color.FromArgb(137, 234, 224);
            this.clrHe  = Color.FromArgb(244, 189, 45);
            this.clrLi  = Color.FromArgb(251, 154,141);
            this.clrBe  = Color.FromArgb(252, 198, 159);
            this.clrB   = Color.FromArgb(31, 160, 77);
            this.clrCe  = Color.FromArgb(218, 156, 221);
            this.clrTh  = Color.FromArgb(191, 153, 218);
            this.clrSc  = Color.FromArgb(241, 245, 141);
            this.clrO   = Color.FromArgb(84, 222, 133);

            InitElements();

            _ContextMenu = new ContextMenuStrip();
            _ContextMenu.RenderMode = ToolStripRenderMode.ManagerRenderMode;

            ElementsCache = new List<DecimatedState>();

            ClickResult = ElementAction.None;
            }

        /// <summary>
        /// Adds the 109 elements from H to Mt in atomic-number order; the order matters because
        /// elements are looked up by number minus one. Series marks La–Lu and Ac–Lr. Masses written
        /// here with a fractional part print as plain numbers, and whole ones print in parentheses
        /// (see FillElementCell).
        /// </summary>
        void InitElements()
            {
            CreateElement("H" , 1.008F  , Series.None       , clrH     );
            CreateElement("He", 4.003F  , Series.None       , clrHe    );
            CreateElement("Li", 6.941F  , Series.None       , clrLi    );
            CreateElement("Be", 9.012F  , Series.None       , clrBe    );
            CreateElement("B" , 10.81F  , Series.None       , clrB     );
            CreateElement("C" , 12.01F  , Series.None       , clrB     );
            CreateElement("N" , 14.01F  , Series.None       , clrB     );
            CreateElement("O" , 16.00F  , Series.None       , clrO     );
            CreateElement("F" , 19.00F  , Series.None       , clrLi    );
            CreateElement("Ne", 20.18F  , Series.None       , clrHe    );
            CreateElement("Na", 22.99F  , Series.None       , clrLi    );
            CreateElement("Mg", 24.31F  , Series.None       , clrBe    );
            CreateElement("Al", 26.98F  , Series.None       , clrBe    );
            CreateElement("Si", 28.09F  , Series.None       , clrB     );
            CreateElement("P" , 30.97F  , Series.None       , clrB     );
            CreateElement("S" , 32.07F  , Series.None       , clrO     );
            CreateElement("Cl", 35.45F  , Series.None       , clrLi    );
            CreateElement("Ar", 39.95F  , Series.None       , clrHe    );
            CreateElement("K" , 39.10F  , Series.None       , clrLi    );
            CreateElement("Ca", 40.08F  , Series.None       , clrBe    );
            CreateElement("Sc", 44.96F  , Series.None       , clrSc    );
            CreateElement("Ti", 47.88F  , Series.None       , clrSc    );
            CreateElement("V" , 50.94F  , Series.None       , clrSc    );
            CreateElement("Cr", 52.00F  , Series.None       , clrSc    );
            CreateElement("Mn", 54.94F  , Series.None       , clrSc    );
            CreateElement("Fe", 55.85F  , Series.None       , clrSc    );
            CreateElement("Co", 58.93F  , Series.None       , clrSc    );
            CreateElement("Ni", 58.69F  , Series.None       , clrSc    );
            CreateElement("Cu", 63.55F  , Series.None       , clrSc    );
            CreateElement("Zn", 65.39F  , Series.None       , clrSc    );
            CreateElement("Ga", 69.72F  , Series.None       , clrBe    );
            CreateElement("Ge", 72.59F  , Series.None       , clrBe    );
            CreateElement("As", 74.92F  , Series.None       , clrB     );
            CreateElement("Se", 78.96F  , Series.None       , clrO     );
            CreateElement("Br", 79.9F   , Series.None       , clrLi    );
            CreateElement("Kr", 83.8F   , Series.None       , clrHe    );
            CreateElement("Rb", 85.47F  , Series.None       , clrLi    );
            CreateElement("Sr", 87.62F  , Series.None       , clrBe    );
            CreateElement("Y" , 88.91F  , Series.None       , clrSc    );
            CreateElement("Zr", 91.22F  , Series.None       , clrSc    );
            CreateElement("Nb", 92.91F  , Series.None       , clrSc    );
            CreateElement("Mo", 95.94F  , Series.None       , clrSc    );
            CreateElement("Tc", 98.00F  , Series.None       , clrSc    );
            CreateElement("Ru", 101.1F  , Series.None       , clrSc    );
            CreateElement("Rh", 102.9F  , Series.None       , clrSc    );
            CreateElement("Pd", 106.4F  , Series.None       , clrSc    );
            CreateElement("Ag", 107.9F  , Series.None       , clrSc    );
            CreateElement("Cd", 112.4F  , Series.None       , clrSc    );
            CreateElement("In", 114.8F  , Series.None       , clrBe    );
            CreateElement("Sn", 118.7F  , Series.None       , clrBe    );
            CreateElement("Sb", 121.8F  , Series.None       , clrBe    );
            CreateElement("Te", 127.6F  , Series.None       , clrO     );
            CreateElement("I" , 126.9F  , Series.None       , clrLi    );
            CreateElement("Xe", 131.3F  , Series.None       , clrHe    );
            CreateElement("Cs", 132.9F  , Series.None       , clrLi    );
            CreateElement("Ba", 137.3F  , Series.None       , clrBe    );
            CreateElement("La", 138.9F  , Series.Lanthanide , clrSc    );
            CreateElement("Ce", 140.1F  , Series.Lanthanide , clrCe    );
            CreateElement("Pr", 140.9F  , Series.Lanthanide , clrCe    );
            CreateElement("Nd", 144.2F  , Series.Lanthanide , clrCe    );
            CreateElement("Pm", 147.0F  , Series.Lanthanide , clrCe    );
            CreateElement("Sm", 150.4F  , Series.Lanthanide , clrCe    );
            CreateElement("Eu", 152.0F  , Series.Lanthanide , clrCe    );
            CreateElement("Gd", 157.3F  , Series.Lanthanide , clrCe    );
            CreateElement("Tb", 158.9F  , Series.Lanthanide , clrCe    );
            CreateElement("Dy", 162.5F  , Series.Lanthanide , clrCe    );
            CreateElement("Ho", 164.9F  , Series.Lanthanide , clrCe    );
            CreateElement("Er", 167.3F  , Series.Lanthanide , clrCe    );
            CreateElement("Tm", 168.9F  , Series.Lanthanide , clrCe    );
            CreateElement("Yb", 173.0F  , Series.Lanthanide , clrCe    );
            CreateElement("Lu", 175.0F  , Series.Lanthanide , clrCe    );
            CreateElement("Hf", 178.5F  , Series.None       , clrSc    );
            CreateElement("Ta", 180.9F  , Series.None       , clrSc    );
            CreateElement("W" , 183.9F  , Series.None       , clrSc    );
            CreateElement("Re", 186.2F  , Series.None       , clrSc    );
            CreateElement("Os", 190.2F  , Series.None       , clrSc    );
            CreateElement("Ir", 192.2F  , Series.None       , clrSc    );
            CreateElement("Pt", 195.1F  , Series.None       , clrSc    );
            CreateElement("Au", 197.0F  , Series.None       , clrSc    );
            CreateElement("Hg", 200.5F  , Series.None       , clrSc    );
            CreateElement("Tl", 204.4F  , Series.None       , clrBe    );
            CreateElement("Pb", 207.2F  , Series.None       , clrBe    );
            CreateElement("Bi", 209.0F  , Series.None       , clrBe    );
            CreateElement("Po", 210.0F  , Series.None       , clrBe    );
            CreateElement("At", 210.0F  , Series.None       , clrLi    );
            CreateElement("Rn", 222.0F  , Series.None       , clrHe    );
            CreateElement("Fr", 223.0F  , Series.None       , clrLi    );
            CreateElement("Ra", 226.0F  , Series.None       , clrBe    );
            CreateElement("Ac", 227.0F  , Series.Actinide   , clrSc    );
            CreateElement("Th", 232.0F  , Series.Actinide   , clrTh    );
            CreateElement("Pa", 231.0F  , Series.Actinide   , clrTh    );
            CreateElement("U" , 238.0F  , Series.Actinide   , clrTh    );
            CreateElement("Np", 237.0F  , Series.Actinide   , clrTh    );
            CreateElement("Pu", 242.0F  , Series.Actinide   , clrTh    );
            CreateElement("Am", 243.0F  , Series.Actinide   , clrTh    );
            CreateElement("Cm", 247.0F  , Series.Actinide   , clrTh    );
            CreateElement("Bk", 247.0F  , Series.Actinide   , clrTh    );
            CreateElement("Cf", 249.0F  , Series.Actinide   , clrTh    );
            CreateElement("Es", 254.0F  , Series.Actinide   , clrTh    );
            CreateElement("Fm", 253.0F  , Series.Actinide   , clrTh    );
            CreateElement("Md", 256.0F  , Series.Actinide   , clrTh    );
            CreateElement("No", 254.0F  , Series.Actinide   , clrTh    );
            CreateElement("Lr", 257.0F  , Series.Actinide   , clrTh    );
            CreateElement("Rf", 257.0F  , Series.None       , clrSc    );
            CreateElement("Db", 260.0F  , Series.None       , clrSc    );
            CreateElement("Sg", 263.0F  , Series.None       , clrSc    );
            CreateElement("Bh", 262.0F  , Series.None       , clrSc    );
            CreateElement("Hs", 265.0F  , Series.None       , clrSc    );
            CreateElement("Mt", 266.0F  , Series.None       , clrSc    );

            }

        /// <summary>
        /// Builds one element with an empty state list. ShowElementMenu treats an empty list as the
        /// sign that the element's XML file has not been loaded yet.
        /// </summary>
        void CreateElement(string Name, float Mass, Series ser, Color clr)
            {
            Element el = new Element();
            el.Name = Name;
            el.Mass = Mass;
            el.Series = ser;
            el.States = new List<State>();
            el.color = clr;
            Elements.Add(el);
            }

        /// <summary>
        /// Redraws the whole table on each paint and rebuilds ClickArea while drawing. Element
        /// cells are placed row by row with hard-coded indices into Elements, and each cell is
        /// given its atomic number for click lookup.
        /// </summary>
        void panel_Paint(object sender, PaintEventArgs e)
            {
            // Cleared first so rectangles from a previous size can't answer clicks.
            // FillElementCell adds one entry back for each element it draws.
            ClickArea.Clear();
            Graphics g = e.Graphics;
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

            g.Clear(Color.FromArgb(47, 55, 71));
            // The grid has 20 columns and 13 rows. Column 0 holds period numbers and columns 1–18
            // the groups. Rows 2–8 are periods 1–7, row 9 is a gap, and rows 10–11 hold the
            // lanthanides and actinides.
            float w = this.panel.Width / 20.0F;
            float h = this.panel.Height / 13.0F;


            // One cell has to fit a small number, a large symbol and a small mass stacked on top
            // of each other, and be as wide as the widest group label.
            float height = g.MeasureString("100", SmallFont).Height
                         + g.MeasureString("He", LargeFont).Height
                         + g.MeasureString("100.0", SmallFont).Height;
            float width = g.MeasureString("VIIIA", NormalFont).Width;

            // Example: a 1000×650 panel gives w=50 and h=50. If the stack measures 60 px tall and
            // "VIIIA" 55 px wide, the factor is min(0.91, 0.83)=0.83, and a 12 pt font becomes
            // about 10 pt. The measurement uses the current fonts, so once they fit the factor
            // stays near 1.
            float scaleFactor = Math.Min(w / width, h / height);
            // The old fonts are kept until the new ones have been built from their name, size and
            // style, and are disposed only after that.
            Font[] oldFonts = { SmallFont, NormalFont, NormalFontBold, LargeFont, SymbolFont };
            SmallFont = new Font(SmallFont.Name, scaleFactor * SmallFont.Size, SmallFont.Style);
            NormalFont = new Font(NormalFont.Name, scaleFactor * NormalFont.Size, NormalFont.Style);
            NormalFontBold = new Font(NormalFontBold.Name, scaleFactor * NormalFontBold.Size, NormalFontBold.Style);
            LargeFont = new Font(LargeFont.Name, scaleFactor * LargeFont.Size, LargeFont.Style);
            SymbolFont = new Font(SymbolFont.Name, scaleFactor * SymbolFont.Size, SymbolFont.Style);
            foreach (Font f in oldFonts) f.Dispose();

            RectangleF rf = new RectangleF();

            for (int i = 0; i < 12; i++)
                {
                // Period numbers 1–7 go in column 0 of rows 2–8, alongside whatever else the
                // switch draws in that row.
                if (i > 1 && i < 9)
                    {
                    rf.Location = new PointF(0, i * h);
                    rf.Size = new SizeF(w, h);
                    FillCell(g, string.Format("{0}", i - 1), rf, Brushes.LightGray, LargeFont);
                    }
                switch (i)
                    {
                    case 0:
                        rf.Location = new PointF(0, 0);
                        rf.Size = new SizeF(19 * w, h);
                        FillCell(g, strPerTab, rf, Brushes.White, LargeFont);
                        break;
                    // Only groups 1 and 18 get headers in this row, because H and He start them.
                    // The other group headers sit in lower rows, just above the first element of
                    // their group.
                    case 1:
                        rf.Location = new PointF(w, h);
                        rf.Size = new SizeF(w, h);
                        FillCell(g, "1\nIA\n1A", rf, Brushes.White, NormalFontBold);
                        rf.Location = new PointF(18 * w, h);
                        rf.Size = new SizeF(w, h);
                        FillCell(g, "18\nVIIIA\n8A", rf, Brushes.White, NormalFontBold);
                        break;
                    // Row 2 holds H in column 1 and He in column 18. The headers for group 2 and
                    // groups 13–17 fill the gap between them, above Be and B–F in the next row.
                    case 2:
                        rf.Size = new SizeF(w, h);
                        rf.Location = new PointF(w, i * h);
                        FillElementCell(g, Elements[0], rf, clrH, 1);

                        rf.Location = new PointF(2 * w, i * h);
                        FillCell(g, "2\nIIA\n2A", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(13 * w, i * h);
                        FillCell(g, "13\nIIIA\n3A", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(14 * w, i * h);
                        FillCell(g, "14\nIVA\n4A", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(15 * w, i * h);
                        FillCell(g, "15\nVA\n5A", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(16 * w, i * h);
                        FillCell(g, "16\nVIA\n6A", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(17 * w, i * h);
                        FillCell(g, "17\nVIIA\n7A", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(w * 18, i * h);
                        FillElementCell(g, Elements[1], rf, clrHe, 2);
                        break;
                    // Period 2. Elements[4..6] are B, C and N, all drawn with clrB, and the loop's
                    // 5+q gives their numbers 5–7.
                    case 3:
                        rf.Size = new SizeF(w, h);
                        rf.Location = new PointF(w, i * h);
                        FillElementCell(g, Elements[2], rf, clrLi, 3);
                        rf.Location = new PointF(w * 2, i * h);
                        FillElementCell(g, Elements[3], rf, clrBe, 4);

                        for (int q = 0; q < 3; q++)
                            {
                            rf.Location = new PointF(w * (13 + q), i * h);
                            FillElementCell(g, Elements[4 + q], rf, clrB, 5 + q);
                            }

                        rf.Location = new PointF(w * 16, i * h);
                        FillElementCell(g, Elements[7], rf, clrO, 8);

                        rf.Location = new PointF(w * 17, i * h);
                        FillElementCell(g, Elements[8], rf, clrLi, 9);

                        rf.Location = new PointF(w * 18, i * h);
                        FillElementCell(g, Elements[9], rf, clrHe, 10);
                        break;
                    // Period 3. The headers for groups 3–12 fill columns 3–12 here because the
                    // transition metals begin in the next row.
                    case 4:
                        rf.Size = new SizeF(w, h);
                        rf.Location = new PointF(w, i * h);
                        FillElementCell(g, Elements[10], rf, clrLi, 11);

                        rf.Location = new PointF(2 * w, i * h);
                        FillElementCell(g, Elements[11], rf, clrBe, 12);

                        rf.Location = new PointF(3 * w, i * h);
                        FillCell(g, "3\nIIIB\n3B", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(4 * w, i * h);
                        FillCell(g, "4\nIVB\n4B", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(5 * w, i * h);
                        FillCell(g, "5\nVB\n5B", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(6 * w, i * h);
                        FillCell(g, "6\nVIB\n6B", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(7 * w, i * h);
                        FillCell(g, "7\nVIIB\n7B", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(8 * w, i * h);
                        FillCell(g, "8\n-\n-", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(9 * w, i * h);
                        FillCell(g, "9\nVIII\n-", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(10 * w, i * h);
                        FillCell(g, "10\n-\n-", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(11 * w, i * h);
                        FillCell(g, "11\nIB\n1B", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(12 * w, i * h);
                        FillCell(g, "12\nIIB\n2B", rf, Brushes.White, NormalFontBold);

                        rf.Location = new PointF(w * 13, i * h);
                        FillElementCell(g, Elements[12], rf, clrBe, 13);

                        for (int q = 0; q < 2; q++)
                            {
                            rf.Location = new PointF(w * (14 + q), i * h);
                            FillElementCell(g, Elements[13 + q], rf, clrB, 14 + q);
                            }

                        rf.Location = new PointF(w * 16, i * h);
                        FillElementCell(g, Elements[15], rf, clrO, 16);

                        rf.Location = new PointF(w * 17, i * h);
                        FillElementCell(g, Elements[16], rf, clrLi, 17);

                        rf.Location = new PointF(w * 18, i * h);
                        FillElementCell(g, Elements[17], rf, clrHe, 18);
                        break;
                    case 5:
                        rf.Size = new SizeF(w, h);
                        rf.Location = new PointF(w, i * h);
                        FillElementCell(g, Elements[18], rf, clrLi, 19);

                        rf.Location = new PointF(2 * w, i * h);
                        FillElementCell(g, Elements[19], rf, clrBe, 20);
                        rf.Size = new SizeF(w, h);

                        // q runs 0–9, giving Sc to Zn (Elements[20..29], numbers 21–30) in columns
                        // 3–12.
                        for (int q = 0; q < 10; q++)
                            {
                            rf.Location = new PointF(w * (3 + q), i * h);
                            FillElementCell(g, Elements[20 + q], rf, clrSc, 21 + q);
                            }


                        for (int q = 0; q < 2; q++)
                            {
                            rf.Location = new PointF(w * (13 + q), i * h);
                            FillElementCell(g, Elements[30 + q], rf, clrBe, 31 + q);
                            }

                        rf.Location = new PointF(w * 15, i * h);
                        FillElementCell(g, Elements[32], rf, clrB, 33);

                        rf.Location = new PointF(w * 16, i * h);
                        FillElementCell(g, Elements[33], rf, clrO, 34);

                        rf.Location = new PointF(w * 17, i * h);
                        FillElementCell(g, Elements[34], rf, clrLi, 35);

                        rf.Location = new PointF(w * 18, i * h);
                        FillElementCell(g, Elements[35], rf, clrHe, 36);

                        break;
                    case 6:
                        rf.Size = new SizeF(w, h);
                        rf.Location = new PointF(w, i * h);
                        FillElementCell(g, Elements[36], rf, clrLi, 37);

                        rf.Location = new PointF(2 * w, i * h);
                        FillElementCell(g, Elements[37], rf, clrBe, 38);
                        rf.Size = new SizeF(w, h);

                        for (int q = 0; q < 10; q++)
                            {
                            rf.Location = new PointF(w * (3 + q), i * h);
                            FillElementCell(g, Elements[38 + q], rf, clrSc, 39 + q);
                            }


                        for (int q = 0; q < 3; q++)
                            {
                            rf.Location = new PointF(w * (13 + q), i * h);
                            FillElementCell(g, Elements[48 + q], rf, clrBe, 49 + q);
                            }

                        rf.Location = new PointF(w * 16, i * h);
                        FillElementCell(g, Elements[51], rf, clrO, 52);

                        rf.Location = new PointF(w * 17, i * h);
                        FillElementCell(g, Elements[52], rf, clrLi, 53);

                        rf.Location = new PointF(w * 18, i * h);
                        FillElementCell(g, Elements[53], rf, clrHe, 54);

                        break;
                    // Period 6. La is drawn at column 3, and the next loop jumps to Elements[71]
                    // because Ce–Lu (numbers 58–71) are drawn in row 10 instead.
                    case 7:
                        rf.Size = new SizeF(w, h);
                        rf.Location = new PointF(w, i * h);
                        FillElementCell(g, Elements[54], rf, clrLi, 55);

                        rf.Location = new PointF(2 * w, i * h);
                        FillElementCell(g, Elements[55], rf, clrBe, 56);

                        rf.Location = new PointF(3 * w, i * h);
                        FillElementCell(g, Elements[56], rf, clrSc, 57);
                        rf.Size = new SizeF(w, h);

                        // q=0 gives Elements[71], Hf, numbered 72 at column 4; q=8 gives Hg,
                        // numbered 80 at column 12.
                        for (int q = 0; q < 9; q++)
                            {
                            rf.Location = new PointF(w * (4 + q), i * h);
                            FillElementCell(g, Elements[71 + q], rf, clrSc, 72 + q);
                            }


                        for (int q = 0; q < 4; q++)
                            {
                            rf.Location = new PointF(w * (13 + q), i * h);
                            FillElementCell(g, Elements[80 + q], rf, clrBe, 81 + q);
                            }

                        rf.Location = new PointF(w * 17, i * h);
                        FillElementCell(g, Elements[84], rf, clrLi, 85);

                        rf.Location = new PointF(w * 18, i * h);
                        FillElementCell(g, Elements[85], rf, clrHe, 86);

                        break;
                    // Period 7. Ac goes at column 3, then Rf–Mt (Elements[103..108], numbers
                    // 104–109) fill columns 4–9. Th–Lr are drawn in row 11.
                    case 8:
                        rf.Size = new SizeF(w, h);
                        rf.Location = new PointF(w, i * h);
                        FillElementCell(g, Elements[86], rf, clrLi, 87);

                        rf.Location = new PointF(2 * w, i * h);
                        FillElementCell(g, Elements[87], rf, clrBe, 88);

                        rf.Location = new PointF(3 * w, i * h);
                        FillElementCell(g, Elements[88], rf, clrSc, 89);
                        rf.Size = new SizeF(w, h);

                        for (int q = 0; q < 6; q++)
                            {
                            rf.Location = new PointF(w * (4 + q), i * h);
                            FillElementCell(g, Elements[103 + q], rf, clrSc, 104 + q);
                            }


                        break;
                    // The lanthanide row has a label across columns 1–3, then Ce–Lu
                    // (Elements[57..70], numbers 58–71) in columns 4–17.
                    case 10:
                        rf.Location = new PointF(w, i * h);
                        rf.Size = new SizeF(3 * w, h);
                        FillCell(g, strLant, rf, Brushes.White, NormalFontBold);

                        for (int q = 0; q < 14; q++)
                            {
                            rf.Size = new SizeF(w, h);
                            rf.Location = new PointF(w * (4 + q), i * h);
                            FillElementCell(g, Elements[57 + q], rf, clrCe, 58 + q);
                            }
                        break;
                    // The actinide row places Th–Lr (Elements[89..102], numbers 90–103) in columns
                    // 4–17.
                    case 11:
                        rf.Location = new PointF(w, i * h);
                        rf.Size = new SizeF(3 * w, h);
                        FillCell(g, strActin, rf, Brushes.White, NormalFontBold);

                        for (int q = 0; q < 14; q++)
                            {
                            rf.Size = new SizeF(w, h);
                            rf.Location = new PointF(w * (4 + q), i * h);
                            FillElementCell(g, Elements[89 + q], rf, clrTh, 90 + q);
                            }

                        break;
                    }
                }
            }

        /// <summary>
        /// A resize changes the cell size, so fonts and click areas must be recomputed by a full
        /// repaint.
        /// </summary>
        void panel_Resize(object sender, EventArgs e)
            {
            panel.Invalidate();
            }

        /// <summary>
        /// Only non-left buttons open a state menu; a left click returns at once.
        /// </summary>
        void panel_MouseClick(object sender, MouseEventArgs e)
            {
            if (e.Button == MouseButtons.Left)
                {
                return;
                }

            // The bounds checks are strict, so a click exactly on a cell edge matches nothing.
            // Subtracting one from the stored atomic number gives the index into Elements.
            for (int i = 0; i < ClickArea.Count; i++)
                {
                if (ClickArea[i].Location.X < e.X && ClickArea[i].Location.Right > e.X)
                    {
                    if (ClickArea[i].Location.Y < e.Y && ClickArea[i].Location.Bottom > e.Y)
                        {
                        this.ShowElementMenu(ClickArea[i].Number - 1, e.X, e.Y);
                        return;
                        }
                    }
                }
            }

        /// <summary>
        /// Menu item names have the form "&lt;state name&gt;_&lt;position&gt;" and are built in
        /// ShowElementMenu. For "Fe2_0", the text after '_' gives position 0. The text before the
        /// last '_' is "Fe2", and trimming trailing digits leaves "Fe", which is compared
        /// case-insensitively with each element name. The position indexes States in the order they
        /// were sorted when the menu was built.
        /// </summary>
        void tsmi_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;         
            int index = int.Parse(item.Name.Split('_')[1]);                        
            // The new checked state decides below whether a strip is added or removed.
            item.Checked = !item.Checked;

            for (int i = 0; i < Elements.Count; i++)
            {
                if (Elements[i].Name.ToLower() == item.Name.Substring(0, item.Name.LastIndexOf('_')).TrimEnd("0123456789".ToCharArray()).ToLower())
                {
                    // The state is read, changed and stored back at the same index, so the list
                    // holds the new Visible value whether State is a value type or a reference
                    // type.
                    State st = Elements[i].States[index];
                    st.Visible = item.Checked;
                    Elements[i].States[index] = st;                    
                    // Если включили полосу, то спектр в окне графиков
                    // должен уменьшиться, если отключили, то - увеличиться

                    if (item.Checked)
                    {
                        ClickResult = ElementAction.AddLine;
                    }
                    else
                    {
                        ClickResult = ElementAction.DeleteLine;
                    }
                    // Uses the args saved by the last viewer update.
                    // OnSpectrumsViewerUnitUpdateGraphicData must have been called before any menu
                    // toggle.
                    UpdateCache(ugdea);
                }
            }                       
        }

        /// <summary>
        /// Draws centred text without wrapping, background or border. It is used for headers and
        /// labels, and these cells are not added to ClickArea, so clicks on them do nothing.
        /// </summary>
        void FillCell(Graphics g, string str, RectangleF rf, Brush b, Font f)
        {
            StringFormat sr = new StringFormat();
            sr.Alignment = StringAlignment.Center;
            sr.LineAlignment = StringAlignment.Center;
            sr.FormatFlags = StringFormatFlags.NoWrap;
            g.DrawString(str, f, b, rf, sr);
            sr.Dispose();
        }

        /// <summary>
        /// Registers the cell for clicks, then fills the background and draws the symbol centred,
        /// the mass at the bottom, the number at the top and a grey border. One StringFormat is
        /// reused, with only its vertical alignment changed between draws.
        /// </summary>
        void FillElementCell(Graphics g, Element e, RectangleF rf, Color bg, int num)
            {
                ClickInfo ci = new ClickInfo();
                ci.Location = rf;
                ci.Number = num;
                ClickArea.Add(ci);

                StringFormat sfc = new StringFormat();
                sfc.Alignment = StringAlignment.Center;
                sfc.LineAlignment = StringAlignment.Center;
                sfc.FormatFlags = StringFormatFlags.NoWrap;
                using (SolidBrush br = new SolidBrush(bg))
                    g.FillRectangle(br, rf);

                g.DrawString(e.Name, SymbolFont, Brushes.Black, rf, sfc);
                sfc.LineAlignment = StringAlignment.Far;
                // Example: 1.008 prints as "1.008", while 98.00F prints as "98" with no separator,
                // so it is drawn as "(98)". The check uses the current culture's decimal separator
                // so that it matches the text ToString produced.
                if(e.Mass.ToString().Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))
                    g.DrawString(e.Mass.ToString(), SmallFont, Brushes.Black, rf, sfc);
                else
                    g.DrawString('(' + e.Mass.ToString() + ')', SmallFont, Brushes.Black, rf, sfc);
                sfc.LineAlignment = StringAlignment.Near;
                g.DrawString(num.ToString(), SmallFont, Brushes.Black, rf, sfc);
                using (Pen pen = new Pen(Color.FromArgb(196, 196, 196)))
                    g.DrawRectangle(pen, rf.X, rf.Y, rf.Width, rf.Height);
                sfc.Dispose();
            }

        /// <summary>
        /// number is an index into Elements, not an atomic number.
        /// </summary>
        void ShowElementMenu(int number, int x, int y)
            {
            _ContextMenu.Items.Clear();
            ToolStripMenuItem tsmi;

            // States are loaded and sorted only on the first opening, and later openings reuse
            // them along with each state's Visible flag. If the file is missing the list stays
            // empty, so the next click tries to load it again and shows the message again.
            if (Elements[number].States.Count == 0)
                {
                LoadElementStates(number);
                ElementSorter elSrt = new ElementSorter();
                Element e = Elements[number];
                e.States.Sort(elSrt);
                Elements[number] = e;
                }

            for (int i = 0; i < Elements[number].States.Count; i++)
                {
                // Each state name is expected to be the element symbol followed by an integer. A
                // value of 1 means the neutral atom, and n means charge n-1. For "Fe2" the
                // remainder is "2", so the item reads "Show Fe[1+]".
                if(int.Parse(Elements[number].States[i].Name.Substring(Elements[number].Name.Length)) == 1)
                    tsmi = new ToolStripMenuItem(string.Format(strShowAtom, Elements[number].Name));
                else
                    tsmi = new ToolStripMenuItem(string.Format(strShowIon, Elements[number].Name, int.Parse(Elements[number].States[i].Name.Substring(Elements[number].Name.Length)) - 1));
                tsmi.Click += new EventHandler(tsmi_Click);
                // Encodes the state name and its position so that tsmi_Click can find both again.
                tsmi.Name = Elements[number].States[i].Name + "_" + i.ToString();
                if (Elements[number].States[i].Visible) tsmi.Checked = true;
                _ContextMenu.Items.Add(tsmi);
                }
            _ContextMenu.Show(this, new Point(x, y));

            }

        /// <summary>
        /// Reads &lt;startup folder&gt;/Elements/&lt;symbol&gt;.xml. Each child of the root is one
        /// spectral line whose attributes are taken by position: 2 is intensity, 3 is wavelength, 4
        /// is condition, and 5 followed by 1 forms the state name. Lines with the same state name
        /// are grouped into one State, in file order.
        /// </summary>
        void LoadElementStates(int number)
            {
            FileInfo fi = new FileInfo(Path.Combine(Application.StartupPath, "Elements",
                                                                  Elements[number].Name + ".xml"));
            if (!fi.Exists)
                {
                MessageBox.Show(strInvalidLine, strInfo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
                }

            XmlTextReader xr = new XmlTextReader(fi.FullName);
            xr.WhitespaceHandling = WhitespaceHandling.None;
            // With no resolver, the reader does not fetch external DTDs or entities that the file
            // refers to.
            xr.XmlResolver = null;

            XmlDocument xd = new XmlDocument();
            State s;
            SpectralLine sl;
            string sname;
            // Numbers in the files are parsed with Russian number format, where the decimal
            // separator is a comma, whatever the user's culture is.
            CultureInfo  provRu = new CultureInfo("ru-RU");
            try
                {
                xd.Load(xr);
                foreach (XmlNode xn in xd.DocumentElement)
                    {
                    // The first line always starts a new state. Later lines join the state with
                    // the same name or start a new one, so both branches end up grouping the same
                    // way.
                    if (Elements[number].States.Count == 0)
                        {
                        sl = new SpectralLine(); sl.Condition = xn.Attributes[4].Value;
                        sl.Intensity = float.Parse(xn.Attributes[2].Value, provRu.NumberFormat);
                        sl.WaveLength = float.Parse(xn.Attributes[3].Value, provRu.NumberFormat);
                        s = new State(); s.Name = xn.Attributes[5].Value + xn.Attributes[1].Value;
                        s.SpectralLines = new List<SpectralLine>();
                        s.SpectralLines.Add(sl);

                        Elements[number].States.Add(s);
                        }

                    else
                        {
                        sl = new SpectralLine(); sl.Condition = xn.Attributes[4].Value;
                        sl.Intensity = float.Parse(xn.Attributes[2].Value, provRu.NumberFormat);
                        sl.WaveLength = float.Parse(xn.Attributes[3].Value,provRu.NumberFormat);

                        sname = xn.Attributes[5].Value + xn.Attributes[1].Value;
                        int index = -1;
                        for (int i = 0; i < Elements[number].States.Count; i++)
                            {
                            if (Elements[number].States[i].Name == sname)
                                {
                                Elements[number].States[i].SpectralLines.Add(sl);
                                index = i;
                                break;
                                }
                            }
                        if (index == -1)
                            {
                            s = new State(); s.Name = xn.Attributes[5].Value + xn.Attributes[1].Value;
                            s.SpectralLines = new List<SpectralLine>();
                            s.SpectralLines.Add(sl);
                            Elements[number].States.Add(s);
                            }
                        }
                    }
                }
            catch
                {
                // Any failure lands here, such as malformed XML, a missing attribute or an
                // unparsable number. States read before the failure stay in the list and are not
                // reloaded.
                MessageBox.Show(strWrongFileForm, strError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            finally
                {
                // Closes the file reader on both success and failure.
                xr.Close();
                }
            }

        /// <summary>
        /// First applies the pending strip change to the window geometry, then rebuilds the cache
        /// of every visible state from scratch.
        /// </summary>
        void UpdateCache(SpectrumViewerEventArgs ugdea)
            {
            ElementsCache.Clear();
            DecimatedState ds;
            float Max = 0;
            float Val = 0;
            switch (ClickResult)
                {
                case ElementAction.AddLine:
                    {
                        // Example with LineHeight 20 and Margin 5: the first strip takes 20 + 2·5
                        // + 3 = 33 px from the window height, and each further strip takes 25 px.
                        if (ugdea.SpectralsLineConfig.Count == 0)
                        {
                            ugdea.SpectrumsWindowConfig.Height -= ugdea.SpectralsLineConfig.LineHeight + 2 * ugdea.SpectralsLineConfig.Margin + 3;
                        }
                        else
                        {
                            ugdea.SpectrumsWindowConfig.Height -= ugdea.SpectralsLineConfig.LineHeight + ugdea.SpectralsLineConfig.Margin;
                        }
                        ugdea.SpectralsLineConfig.Count++;

                        break;
                    }

                case ElementAction.DeleteLine:
                    {
                        // Mirrors AddLine: removing the last strip gives back 33 px and any other
                        // removal gives back 25 px, so adding and removing balance out.
                        if (ugdea.SpectralsLineConfig.Count == 1)
                        {
                            ugdea.SpectrumsWindowConfig.Height += ugdea.SpectralsLineConfig.LineHeight + 2 * ugdea.SpectralsLineConfig.Margin + 3;
                        }
                        else
                        {
                            ugdea.SpectrumsWindowConfig.Height += ugdea.SpectralsLineConfig.LineHeight + ugdea.SpectralsLineConfig.Margin;
                        }
                        ugdea.SpectralsLineConfig.Count--;

                        break;
                    }        
                }

            // Reset so that the next geometry update from the viewer does not repeat the height
            // change.
            ClickResult = ElementAction.None;
           
            foreach (Element e in Elements)
                {
                    foreach (State s in e.States)
                    {
                        if (s.Visible)
                        {
                            ds = new DecimatedState();
                            ds.SpectralLines = new PointF[s.SpectralLines.Count];
                            ds.SpectralLinesWL = new float[s.SpectralLines.Count];
                            ds.Name = s.Name;
                            // Max is this state's largest intensity. It starts at 0 and is reset
                            // after each state, so intensities are normalised per state, not
                            // across states.
                            for (int i = 0; i < s.SpectralLines.Count; i++)
                            {
                                if (s.SpectralLines[i].Intensity >= Max)
                                    Max = s.SpectralLines[i].Intensity;
                            }
                            // A state with no lines gets no cache entry.
                            if (ds.SpectralLines.Length != 0)
                            {
                                for (int i = 0; i < ds.SpectralLines.Length; i++)
                                {
                                    ds.SpectralLinesWL[i] = s.SpectralLines[i].WaveLength;
                                    // Each intensity becomes a percentage of the strongest line in
                                    // its state; for example, 500 with Max 2000 gives 25.
                                    Val = (100 * s.SpectralLines[i].Intensity / Max);

                                    // Linear mapping of wavelength across the window: X0 10, Width
                                    // 500, XMin 200, XMax 700 and wavelength 450 give X = 10 +
                                    // 500·250/500 = 260. Wavelengths outside XMin..XMax land
                                    // outside the width.
                                    ds.SpectralLines[i].X = ugdea.SpectrumsWindowConfig.X0 + ugdea.SpectrumsWindowConfig.Width * (s.SpectralLines[i].WaveLength - ugdea.SpectrumsWindowConfig.XMin) /
                                                            (ugdea.SpectrumsWindowConfig.XMax - ugdea.SpectrumsWindowConfig.XMin);
                                    // Screen Y grows downward, so Val is measured up from the
                                    // window bottom. With Y0 0, Height 300, YMin 0, YMax 100 and
                                    // Val 25, Y = 300 − 75 = 225.
                                    ds.SpectralLines[i].Y = ugdea.SpectrumsWindowConfig.Y0 + ugdea.SpectrumsWindowConfig.Height - ugdea.SpectrumsWindowConfig.Height * (Val - ugdea.SpectrumsWindowConfig.YMin) /
                                                            (ugdea.SpectrumsWindowConfig.YMax - ugdea.SpectrumsWindowConfig.YMin);
                                }
                                Max = 0;
                                // The line colour is the element's fill colour darkened to five
                                // sixths per channel; for example, 240 becomes 200.
                                ds.clr = Color.FromArgb((e.color.R * 5) / 6, (e.color.G * 5) / 6, (e.color.B * 5) / 6);
                                ElementsCache.Add(ds);


                            }//if lines exists
                        }
                    }
                
                }

            OnCacheFilled.Invoke();

            }       

        /// <summary>
        /// Stores the args for later menu toggles and rebuilds the cache. ClickResult is None here,
        /// so only positions are recomputed and the height stays the same.
        /// </summary>
        public void OnSpectrumsViewerUnitUpdateGraphicData(SpectrumViewerEventArgs ugdea)
            {
            this.ugdea = ugdea;
            this.UpdateCache(this.ugdea);
            }

        /// <summary>
        /// Closing only hides the window. The form, loaded states and visibility flags survive, and
        /// the window can be shown again.
        /// </summary>
        private void ElementsTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }
        /// <summary>
        /// Changes only the stored strings. Table labels show the new text on the next paint, and
        /// menu and message text pick it up the next time they are built. A value other than Eng or
        /// Rus leaves the current text.
        /// </summary>
        public void LocalizeDlg(UILang lng)
        {
            switch (lng)
            {
                case UILang.Eng:
                    {
                        this.strError = "Error";
                        this.strWrongFileForm = "Wrong File Format";
                        this.strInvalidLine = "This Element Has No Spectral Lines In The Device Spectral Range";
                        this.strInfo = "Information";
                        this.strShowIon = "Show {0}[{1}+]";
                        this.strShowAtom = "Show {0}";
                        this.strActin = "Actinides";
                        this.strLant = "Lanthanides";
                        this.strPerTab = "Periodic Table";
                        break;
                    }
                case UILang.Rus:
                    {
                        this.strError = "Ошибка";
                        this.strWrongFileForm = "Неверный формат файла";
                        this.strInvalidLine = "У данного элемента нет линий в спектральном диапазоне работы прибора";
                        this.strInfo = "Информация";
                        this.strShowIon = "Показать {0}[{1}+]";
                        this.strShowAtom = "Показать {0}";
                        this.strActin = "Актиноиды";
                        this.strLant = "Лантаноиды";
                        this.strPerTab = "Периодическая таблица";
                        break;
                    }
            }
        }
            }
        }
