/*
 * Builds a dialog that loads every *.tfm file in the Films folder beside the executable into the
 * TFM array and lists the material names. Each material holds tabulated wavelength, n and k
 * values. Picking a list entry sets TFM_Selected_Number, and the paint handler then plots that
 * material's n and k curves. Get_N and Get_K interpolate those tables for the selected material.
 * Ok and Cancel hide the form and leave the selection flags for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SOLMERIO
{
	/// <summary>
	/// Description of Materials.
	/// </summary>
	public class Materials : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sized to the number of files found; only the first TFM_Number slots hold parsed
		/// materials.
		/// </summary>
		public TFMaterial[] TFM = null;
		public int TFM_Number=0;
		public bool TFM_Selected=false;
		/// <summary>
		/// Index into both TFM and MaterialList; Get_N, Get_K and painting all read this slot.
		/// </summary>
		public int TFM_Selected_Number;
		public bool TFM_Type=false;
		/// <summary>
		/// Ok and Cancel copy selected here before changing it, so the caller can see the previous
		/// outcome.
		/// </summary>
		public bool selected_prev=false;
  		public bool selected=false;
  		public bool measured=false;
		public float Extrem1_L=0;
		public float Extrem1_A=0;
		public float Extrem2_L=0;
		public float Extrem2_A=0;
  		public double Film_d=0;
  		public bool Extrem1_Sel=false;
  		public bool Extrem2_Sel=false;
  		public int Last_Selected=0;
  		public bool Film_Analys_Enable=false;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListBox MaterialList;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.Button Cancel;

		string strError="Error";
		string strUnOpenFile="Unable To Open Film Material File";
		string strMaterial="Material";
		string strDescription="Description";
		string strTypeFilm="Film Material";
		string strTypeSubstrate="Substrate Material";
		
		public Materials()
		{
			InitializeComponent();
			
			string path = Application.StartupPath;
			
			//try open a film list file  
     		
     		path = Path.Combine(path, "Films");
			// If the Films folder is missing, GetFiles throws before TFM is assigned, leaving TFM
			// null and the list empty.
			try 
			{  
		  		
				string[] fileNames = Directory.GetFiles(path, "*.tfm"); 
		  		
		  		TFM = new TFMaterial[fileNames.Length];

		  		for(int ind=0;ind<fileNames.Length;ind++)
		  		{
		  			// Passing TFM_Number rather than ind means a file that fails to parse leaves
		  			// its slot to be overwritten by the next file. This keeps list positions and
		  			// array slots aligned.
		  			ThinFilmMaterialImport(fileNames[ind],TFM_Number);
		  		}
		 
			}
			catch (Exception)
			{	
			} 
		}

		/// <summary>
		/// Returns 0 outside the tabulated range. Inside it, fits a quadratic through three
		/// consecutive points, or a line near the top end. Assumes L is ascending and the selection
		/// is valid.
		/// </summary>
		public double Get_N(double Lambda)
		{
		
		if (Lambda<TFM[TFM_Selected_Number].L[0])
		{
			return 0;
		}
		if (Lambda>TFM[TFM_Selected_Number].L[TFM[TFM_Selected_Number].Points-1])
		{
			return 0;
		}
		
		int u=TFM[TFM_Selected_Number].Points-1;

		

		double tmp_a=0, tmp_b=0;
		
		// Walks down from the last point to the largest u whose L[u] is not above Lambda.
		while(Lambda<TFM[TFM_Selected_Number].L[u] && u>0 )
		{
			u=u-1;			
		}
		
		double f=0;
		
		// Three-point Lagrange form. With L = 400, 500, 600, n = 1.5, 1.6, 1.8 and Lambda 450, u
		// is 0 and the terms 0.5625 + 1.2 − 0.225 give 1.5375.
		if (u<TFM[TFM_Selected_Number].Points-2)
		{               double z1 =  TFM[TFM_Selected_Number].n[u];
		           double z2 =  TFM[TFM_Selected_Number].n[u+1];
		           double z3 =  TFM[TFM_Selected_Number].n[u+2];
		           double x1 =  TFM[TFM_Selected_Number].L[u];
		           double x2 =  TFM[TFM_Selected_Number].L[u+1];
		           double x3 =  TFM[TFM_Selected_Number].L[u+2];
		           
		           double x = Lambda;
		           
		              f =z1*((x-x2)*(x-x3))/((x1-x2)*(x1-x3))+
		                 z2*((x-x1)*(x-x3))/((x2-x1)*(x2-x3))+
		                 z3*((x-x1)*(x-x2))/((x3-x1)*(x3-x2));
		}
		else
		{
			// With only one point above u, a straight line through u and u+1 is used.
			if( u<TFM[TFM_Selected_Number].Points-1)
			{
				tmp_a=(TFM[TFM_Selected_Number].n[u] - TFM[TFM_Selected_Number].n[u+1])/(TFM[TFM_Selected_Number].L[u] - TFM[TFM_Selected_Number].L[u+1]);
				tmp_b=TFM[TFM_Selected_Number].n[u]-tmp_a*TFM[TFM_Selected_Number].L[u];
				f=tmp_a*Lambda+tmp_b;
				
			}
			else
			{
				// Lambda equals the last wavelength here, so that point's n is returned directly.
				f=TFM[TFM_Selected_Number].n[u];
			}
		}
		
		return f;
		
		}
		
		/// <summary>
		/// Returns 0 outside the table. Otherwise it searches outward from the middle point and
		/// interpolates k linearly between two neighbouring points.
		/// </summary>
		public double Get_K(double Lambda)
		{
		if (Lambda<TFM[TFM_Selected_Number].L[0])
		{
			return 0;
		}
		if (Lambda>TFM[TFM_Selected_Number].L[TFM[TFM_Selected_Number].Points-1])
		{
			return 0;
		}
		
		double tmp_a=0, tmp_b=0;
		int l=TFM[TFM_Selected_Number].Points/2;
		
		if (Lambda<TFM[TFM_Selected_Number].L[l])
		{
		// Going down, l stops at the last point whose wavelength is not above Lambda, or at 0.
		while(Lambda<TFM[TFM_Selected_Number].L[l] && l>0 )
		{
			l=l-1;			
		}
		}
		else
		{
		// No bound check is needed here: the range test above keeps Lambda at or below the last
		// wavelength, so l stops at the first point not below Lambda.
		while(Lambda>TFM[TFM_Selected_Number].L[l] )
		{
			l=l+1;			
		}
		}
		
		// Keeps l+1 inside the arrays when the search ends on the last point.
		if (l>TFM[TFM_Selected_Number].Points-2)
		{
			l=TFM[TFM_Selected_Number].Points-2;
		}
		
		tmp_a=(TFM[TFM_Selected_Number].k[l] - TFM[TFM_Selected_Number].k[l+1])/(TFM[TFM_Selected_Number].L[l] - TFM[TFM_Selected_Number].L[l+1]);
		tmp_b=TFM[TFM_Selected_Number].k[l]-tmp_a*TFM[TFM_Selected_Number].L[l];
	
		return tmp_a*Lambda+tmp_b;
		
		}
		
		
		/// <summary>
		/// Parses one material file into slot num, reading only lines of two or more characters. #N
		/// gives the name, #D the description, and #C is ignored. Lines starting with a digit give
		/// wavelength, n and an optional k (0 if absent), up to 2000 rows.
		/// </summary>
		private void ThinFilmMaterialImport(string FName, int num)
		{
			
		double[] d_tL=new double[2000];
		double[] d_tn=new double[2000];
		double[] d_tk=new double[2000];
		TFM[num]=new TFMaterial();
	
		  int i=0;
		  
		  try
		  {
			// Create an instance of StreamReader to read from a file. 
			// The using statement also closes the StreamReader. 
			using (StreamReader sr = new StreamReader(FName)) 
			{ 
					string line; 
		
		  			while((line = sr.ReadLine()) != null)
					{   
						if (line.Length>1)
						{
						
						// chech controle charakter
						if(line[0]=='#')
						{  //chech component tipe in line 
							if(line.Contains("#N"))
							{
							// Drops everything before the first space, so "#N SiO2" yields " SiO2"
							// with its leading space; with no space, the first two characters are
							// removed.
							line=line.Remove(0,line.IndexOf(" ")<0 ? 2 : line.IndexOf(" "));
							TFM[num].Name=line; // read name 
							}
							else if (line.Contains("#D"))
							{
								line=line.Remove(0,line.IndexOf(" ")<0 ? 2 : line.IndexOf(" "));
								TFM[num].Description=line;  // read description
							}
							else if (line.Contains("#C"))
							{
							}
						}
						else if(line[0]!=';' && line[0]>='0' && line[0]<='9' )
						{
									
								string[] numbers;
								
								
								//check devider in line
								if (line.Contains(" "))
								{
									// Each single space separates fields, so repeated spaces yield
									// empty fields. These fail to parse and send the whole file to
									// the catch.
									numbers = line.Split(' ');
								}
								else if(line.Contains("\t"))
								{
									numbers = line.Split('\t');
								}
								else
								{
									// A line with neither separator splits into one field and is
									// skipped by the length check below.
									numbers = line.Split('\t');
								}
								
								//sprlit line and read valuves
								if(numbers.Length>1 && i<2000)
								{
								//changes , on .
								if (numbers[0].Contains(',')) 	numbers[0]= numbers[0].Replace(',', '.');
								// Commas become dots, so a value like "1,45" parses as 1.45 under
								// the invariant culture.
								if (numbers[1].Contains(',')) 	numbers[1]= numbers[1].Replace(',', '.');
								if (numbers.Length>2 && numbers[2].Contains(',')) 	numbers[2]= numbers[2].Replace(',', '.');
								d_tL[i]=Double.Parse(numbers[0], CultureInfo.InvariantCulture);
								d_tn[i]=Double.Parse(numbers[1], CultureInfo.InvariantCulture);
								d_tk[i]=numbers.Length>2 ? Double.Parse(numbers[2], CultureInfo.InvariantCulture) : 0;
								i++;
								}
							
						}	
					  }
					}
				TFM[num].L=new double[i];
				TFM[num].n=new double[i];
				TFM[num].k=new double[i];
				TFM[num].N=new double[920];
				TFM[num].K=new double[920];
				for(int j=0;j<i;j++)
				{
				TFM[num].L[j]=d_tL[j];
				TFM[num].n[j]=d_tn[j];
				TFM[num].k[j]=d_tk[j];
				}
				TFM[num].Points=i;
				TFM[num].Ready=true;
				// add material to list
				MaterialList.Items.Add(TFM[num].Name);
				// Reached only after a full parse, so the list entry and the slot count advance
				// together.
				TFM_Number++;
			}
			}
			catch (Exception)
			{	
				// On any read or parse error the slot stays unregistered, and the message uses
				// whatever caption is current at that moment.
				MessageBox.Show(strUnOpenFile, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			} 
		

	
		}

  		/// <summary>
  		/// Swaps the caption strings for the chosen language; they are read at paint time, so the
  		/// next repaint shows them. Errors raised while the constructor loads files use the English
  		/// defaults, since loading runs before this can be called.
  		/// </summary>
  		public void LocalizeDlg(UILang lng)
  		{
  			//for now Eng is default language and Ru is samille language
  			//just replace string varibles in Dialog Window

  			switch(lng)
  			{
  				case UILang.Eng:
	  				strError="Error";
					strUnOpenFile="Unable To Open Film Material File";
					strMaterial="Material";
					strDescription="Description";
					strTypeFilm="Film Material";
					strTypeSubstrate="Substrate Material";  			
	  			break;
	  				
	  			case UILang.Rus: 
	  				strError="Ошибка";
					strUnOpenFile="Невозможно открыть файл описания материала";
					strMaterial="Материал";
					strDescription="Описание";
					strTypeFilm="Материал пленки";
					strTypeSubstrate="Материал подложки";  
	  			break;
  			}

  		}
  		
		/// <summary>
		/// Draws a gray frame and a lighter plot area. It then draws either the selected material's
		/// n and k curves with scaled axes, or placeholder axes. Last come the material name,
		/// description and dialog title.
		/// </summary>
		void Films_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			e.Graphics.Clear(Color.FromArgb(47,55,71));
			

		
		  	string axisString;
		  	
		 	StringFormat format = new StringFormat();
		 	format.Alignment = StringAlignment.Center;
		 	format.LineAlignment = StringAlignment.Center;
		  	
		  	System.Drawing.RectangleF rectf = new System.Drawing.RectangleF();
		  	
		  	Pen axesPen = new Pen(Color.FromArgb(230,230,230));
		  	Pen nPen = new System.Drawing.Pen(Color.FromArgb(230,0,0), 1);
		  	Pen kPen = new System.Drawing.Pen(Color.FromArgb(0,156,230), 1);
		  	Font axisFont = new Font("Tahoma",8,FontStyle.Bold);
		  	Font labelFont = new Font("Tahoma",10,FontStyle.Bold);
		  	Font titleFont = new Font("Tahoma",12,FontStyle.Bold);
		  	
		  	System.Drawing.Rectangle clipRectangle = this.ClientRectangle;
		  	
		  	System.Drawing.RectangleF rectWindow = new System.Drawing.RectangleF();
		  	
		  	rectWindow.Size = new System.Drawing.SizeF(clipRectangle.Width-152, clipRectangle.Height-70);
		  	rectWindow.X = clipRectangle.Left+140;
		  	rectWindow.Y = clipRectangle.Top+12;

		  	using (SolidBrush frameBrush = new SolidBrush(Color.FromArgb (127, 127, 127)))
		  		e.Graphics.FillRectangle(frameBrush, rectWindow);
		  	e.Graphics.DrawRectangle(System.Drawing.Pens.Black, clipRectangle.Left+140, clipRectangle.Top+12, clipRectangle.Width-152, clipRectangle.Height-70);
		  	
		  	// From here on, rectWindow is the inner plot area, 170 px from the left and 20 px from
		  	// the top, used by all axis and curve drawing below.
		  	rectWindow.Size = new System.Drawing.SizeF(clipRectangle.Width- 170-20, clipRectangle.Height-90-20);
		  	rectWindow.X = clipRectangle.Left+150+20;
		  	rectWindow.Y = clipRectangle.Top+20;
		  	using (SolidBrush plotBrush = new SolidBrush(Color.FromArgb(250,250,250)))
		  		e.Graphics.FillRectangle(plotBrush, rectWindow);

		  	//set axis
		  	format.LineAlignment = StringAlignment.Center;
		  	format.Alignment = StringAlignment.Far;
					
		 	if(TFM_Selected)
		 	{
		 		
		  		// Scans n and k for the largest value, so both curves share one vertical scale.
		  		double nmax = 0;
		  		double kmax = 0;
		  		for(int i=0;i<TFM[TFM_Selected_Number].Points;i++)
		  		{
		  			if(TFM[TFM_Selected_Number].n[i]>nmax)
		  			{
		  				nmax = TFM[TFM_Selected_Number].n[i];
		  			}
		  			if(TFM[TFM_Selected_Number].k[i]>kmax)
		  			{
		  				kmax = TFM[TFM_Selected_Number].k[i];
		  			}
		  		}
		
		  		double max;
		  		if(nmax>kmax)
		  		{
		  			max = nmax;
		  		}
		  		else 
		  		{
		  			max = kmax;
		  		}
		  		// The scale top is the integer part plus one: a maximum of 2.3 gives maxy 3.
		  		int maxy = (int)max;
		  		maxy++;
		  	
		  		for(int i=0;i<=10;i++)
		  		{
		  			switch (i)
		  			{
		  				case 0:
		  				break;
		  				case 10:
		  				break;
		  				default:
		  				e.Graphics.DrawLine(axesPen, rectWindow.X-2, rectWindow.Y+(i*rectWindow.Height)/10, rectWindow.Right-1, rectWindow.Y+(i*rectWindow.Height)/10);	
		  				break;
		  			}
		  			
		  			// Labels run from maxy at the top down to 0; with maxy 3 the second label is
		  			// 2.7.
		  			axisString = string.Format("{0,1:f1}",(maxy-maxy*i/10.0));
		  			rectf.X = rectWindow.X ;
	            	rectf.Y = rectWindow.Y+(i*rectWindow.Height)/10;

			  		e.Graphics.DrawString(axisString, axisFont, System.Drawing.Brushes.White, rectf, format);
		  			

		  		}
		
		  		format.Alignment = StringAlignment.Center;
		  		format.LineAlignment = StringAlignment.Near;
		  		
		  		double lambdaMin = TFM[TFM_Selected_Number].L[0];
		  		// Ten equal steps span the tabulated range. The loop below labels steps 0 to 9, so
		  		// the last wavelength gets no tick label.
		  		double lambdaStep = (TFM[TFM_Selected_Number].L[TFM[TFM_Selected_Number].Points-1]-lambdaMin)/10;

		  		for(int i=0;i<10;i++)
		  		{
		  			e.Graphics.DrawLine(axesPen, rectWindow.X+(i*rectWindow.Width)/10, rectWindow.Y, rectWindow.X+(i*rectWindow.Width)/10, rectWindow.Y+rectWindow.Height+2);	
		  			axisString = string.Format("{0,1:f1}",lambdaMin+i*lambdaStep);
		  			
		  			rectf.X = rectWindow.X+(i*rectWindow.Width)/10;
	            	rectf.Y = rectWindow.Y+rectWindow.Height+4;
		  		   	
	            	e.Graphics.DrawString(axisString, axisFont, System.Drawing.Brushes.White, rectf, format);

		 		}
		 		
		 		// print λ nm
		 		format.Alignment = StringAlignment.Far;
		 		rectf.X = rectWindow.Right;
				e.Graphics.DrawString("λ nm", axisFont, System.Drawing.Brushes.White, rectf, format);

		  		// print n
		  		System.Drawing.Point[] points = new System.Drawing.Point[TFM[TFM_Selected_Number].Points];
		  		// Pixels per nanometre, since 10 * lambdaStep is the full range; a point's x is
		  		// its offset from lambdaMin times W.
		  		float W = (float)(rectWindow.Width/(10*lambdaStep));
		
		  		for(int i=0;i<TFM[TFM_Selected_Number].Points;i++)
		  		{
		  			points[i].X = (int)(rectWindow.Left+(TFM[TFM_Selected_Number].L[i]-lambdaMin)*W);
		  			// y scales the value against maxy: n = 1.5 with maxy 3 lands halfway up the
		  			// plot.
		  			points[i].Y = (int)(rectWindow.Bottom-rectWindow.Height*TFM[TFM_Selected_Number].n[i]/maxy);
		  		}
     			e.Graphics.DrawCurve(nPen, points);
     			
		  		for(int i=0;i<TFM[TFM_Selected_Number].Points;i++)
		  		{
		  			points[i].X = (int)(rectWindow.Left+(TFM[TFM_Selected_Number].L[i]-lambdaMin)*W);
		  			points[i].Y = (int)(rectWindow.Bottom-rectWindow.Height*TFM[TFM_Selected_Number].k[i]/maxy);
		  		}
     			e.Graphics.DrawCurve(kPen, points); 
     			
     			e.Graphics.DrawLine(nPen, rectWindow.X+rectWindow.Width-110, rectWindow.Y+10, rectWindow.Right-90, rectWindow.Y+10);
     			e.Graphics.DrawLine(kPen, rectWindow.X+rectWindow.Width-110, rectWindow.Y+25, rectWindow.Right-90, rectWindow.Y+25);
		 		
     			rectf.X = rectWindow.Right-85;
	            rectf.Y = rectWindow.Y+10;
     			format.LineAlignment = StringAlignment.Center;
				format.Alignment = StringAlignment.Near;
     			e.Graphics.DrawString("n", labelFont, System.Drawing.Brushes.Black, rectf, format); 
     			
     			rectf.Y = rectWindow.Y+25;
		 		e.Graphics.DrawString("k", labelFont, System.Drawing.Brushes.Black, rectf, format); 
     			
     			
     			 		
		 	}
		 	else
		 	{
		 		// print axis
		  		for(int i=0;i<=10;i++)
		  		{
		  			// Without a selection, placeholder axes are drawn: 1.0 down to 0 vertically
		  			// and 100 to 900 across.
		  			e.Graphics.DrawLine(axesPen, rectWindow.X-2, rectWindow.Y+(i*rectWindow.Height)/10, rectWindow.Right-1, rectWindow.Y+(i*rectWindow.Height)/10);	
		  		
		  			axisString = string.Format("{0,1:f1}",(1.0-i/10.0));
		  			rectf.X = rectWindow.X ;
	            	rectf.Y = rectWindow.Y+(i*rectWindow.Height)/10;
		  			e.Graphics.DrawString(axisString, axisFont, System.Drawing.Brushes.White, rectf, format);

		 		}
		 		
		 		format.Alignment = StringAlignment.Center;
		  		format.LineAlignment = StringAlignment.Near;
		  		
		  		for(int i=1;i<10;i++)
		  		{
		  			e.Graphics.DrawLine(axesPen, rectWindow.X+(i*rectWindow.Width)/10, rectWindow.Y, rectWindow.X+(i*rectWindow.Width)/10, rectWindow.Y+rectWindow.Height+2);	
		  			axisString = string.Format("{0,1:f1}",(i*100));
		  		
		  			rectf.X = rectWindow.X+(i*rectWindow.Width)/10;
	            	rectf.Y = rectWindow.Y+rectWindow.Height+4;
	           
		  			e.Graphics.DrawString(axisString, axisFont, System.Drawing.Brushes.White, rectf, format);
		  			
		 		}
		 		
				// print λ nm
				format.Alignment = StringAlignment.Far;
		 		rectf.X = rectWindow.Right;

				e.Graphics.DrawString("λ nm", axisFont, System.Drawing.Brushes.White, rectf, format);

		 	}

			if(TFM_Selected)
			{
				format.Alignment = System.Drawing.StringAlignment.Near;
				format.LineAlignment = StringAlignment.Center;
				rectf.Size = new System.Drawing.SizeF(150, 20);
				axisString = strMaterial;
				rectf.X = 12;
	            rectf.Y = clipRectangle.Height-50;
				e.Graphics.DrawString(axisString, labelFont, System.Drawing.Brushes.Gray, rectf, format);
				
				axisString = TFM[TFM_Selected_Number].Name;
				rectf.Y = clipRectangle.Height-30; 
				 e.Graphics.DrawString(axisString, labelFont, System.Drawing.Brushes.White, rectf, format);
				 
				rectf.Size = new System.Drawing.SizeF(300, 20);
				axisString = strDescription;
				rectf.X = 160;
	            rectf.Y = clipRectangle.Height-50;
				e.Graphics.DrawString(axisString, labelFont, System.Drawing.Brushes.Gray, rectf, format);
				
				axisString = TFM[TFM_Selected_Number].Description;
				rectf.Y = clipRectangle.Height-30;
				e.Graphics.DrawString(axisString, labelFont, System.Drawing.Brushes.White, rectf, format);

			}
						
			rectf.Size = new System.Drawing.SizeF(150, 40);			
			rectf.X= rectWindow.Left+100;
	        rectf.Y = clipRectangle.Top+20;
	        format.LineAlignment = StringAlignment.Center;
			format.Alignment = StringAlignment.Center;
			
					
			if(TFM_Type)
			{

		         e.Graphics.DrawString(strTypeSubstrate, titleFont, System.Drawing.Brushes.Black, rectf, format);
		         
		    }
			else
			{ 
		         e.Graphics.DrawString(strTypeFilm, titleFont, System.Drawing.Brushes.Black, rectf, format);
		         
		    }                         
			// Pens, fonts and the string format are created on each paint and released here; the
			// two brushes are released by their using blocks.
			axesPen.Dispose(); nPen.Dispose(); kPen.Dispose(); format.Dispose(); axisFont.Dispose(); labelFont.Dispose(); titleFont.Dispose();
		     
		}


		
		void MaterialList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(MaterialList.SelectedItems.Count>0)
			{
				// The list index is used directly as the TFM slot, which holds because entries are
				// added in slot order.
				TFM_Selected_Number = MaterialList.SelectedIndices[0];
				TFM_Selected =true;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Hide rather than Close keeps the form and its loaded materials for later showing.
		/// </summary>
		void Ok_Click(object sender, System.EventArgs e)
		{
			selected_prev = selected;
			selected =true;
			Hide();
		}
		
		void Cancel_Click(object sender, System.EventArgs e)
		{
			selected_prev = selected;
			selected =false;
			// Clearing TFM_Selected makes the next paint show the placeholder axes.
			TFM_Selected =false;
			Hide();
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
			this.MaterialList = new System.Windows.Forms.ListBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// MaterialList
			// 
			this.MaterialList.FormattingEnabled = true;
			this.MaterialList.ItemHeight = 16;
			this.MaterialList.Location = new System.Drawing.Point(16, 18);
			this.MaterialList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaterialList.Name = "MaterialList";
			this.MaterialList.Size = new System.Drawing.Size(144, 484);
			this.MaterialList.TabIndex = 0;
			this.MaterialList.SelectedIndexChanged += new System.EventHandler(this.MaterialList_SelectedIndexChanged);
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(841, 517);
			this.Ok.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(163, 43);
			this.Ok.TabIndex = 1;
			this.Ok.Text = "Ok";
			this.Ok.UseVisualStyleBackColor = true;
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.Location = new System.Drawing.Point(671, 517);
			this.Cancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(163, 43);
			this.Cancel.TabIndex = 1;
			this.Cancel.Text = "Cancel";
			this.Cancel.UseVisualStyleBackColor = true;
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// Materials
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(47, 55, 71);
			this.ClientSize = new System.Drawing.Size(1020, 575);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.MaterialList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Materials";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Films";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Films_Paint);
			this.ResumeLayout(false);
		}
		
	}
}
