/*
 * Renders an element's electron shells into one square bitmap whose side is the configured
 * dimension. Assigning Element or Dimensions recomputes the layout sizes (electron diameter,
 * nucleus diameter and orbit spacing). On a size change or first use it also rebuilds the bitmap
 * and its Graphics. GetDiagram then paints the background, nucleus, centre caption, orbit rings
 * and electrons, in that order, onto that same bitmap. Stroke and orbit widths are stored as
 * percentages and converted to pixels from the current electron or nucleus diameter, so everything
 * scales with the dimension.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Bohr_Model_Generator
{
	public class BohrModel : IDisposable
	{
		/// <summary>
		/// Its Shells array sets the electron size, the orbit spacing and how many rings and
		/// electrons are drawn.
		/// </summary>
		private Element		_element;
		
		private Random 		_random 		= new Random();
		/// <summary>
		/// The one bitmap GetDiagram returns on every call; it is replaced together with _GFX in
		/// SetupGraphicsObject.
		/// </summary>
		private Bitmap 		_drawingSurface;
		private Graphics 	_GFX;
				
		private SolidBrush 	_fontBrush 		= new SolidBrush(Color.Black);
		private SolidBrush 	_nucleusBrush 	= new SolidBrush(Color.LightSlateGray);
		private Pen 		_nucleusStroke 	= new Pen(Color.Black, 10);

		//in Percents integer
		private int			_nucleusStrokeWidth = 10;
		private int 		_electronStrokeWidth = 20;
		private int 		_orbitWidth = 20;
		
		/// <summary>
		/// Pixel step between consecutive orbit diameters, read by both DrawOrbits and
		/// DrawElectrons, which must use the same formula for electrons to land on their rings.
		/// </summary>
		private int 		_orbSpacing;
		private int 		_nucleusDiameter;
		/// <summary>
		/// Integer division twice: 1000 px and 3 shells give 1000 / 3 = 333, then 333 / 4 = 83 px.
		/// </summary>
		private int 		_electronDiameter;
		
		private int 		_bitmapDim;

		/// <summary>
		/// _bitmapDim is set before Element because the Element setter immediately runs the layout,
		/// which reads it. With a null element no layout or bitmap is created, and GetDiagram needs
		/// that Graphics.
		/// </summary>
		public BohrModel (Element element, int width) 
		{
			_bitmapDim = width;
			Element = element;
			
			SetDefaults();
		}

		/// <summary>
		/// CaptionFont starts at size 1 because its size is replaced on every caption draw; only
		/// family and style carry over.
		/// </summary>
		private void SetDefaults()
		{
			//set defaults based on initialized stuff
			CaptionFont = new Font("Verdana", 1, FontStyle.Bold);
			BackColor 			= Color.White;
			
			ElectronColor1 	= Color.Red;
			ElectronColor2 	= Color.Red;
			FontColor 			= Color.Black;
			ElectronStrokeColor = Color.Black;
			NucleusStrokeColor 	= Color.Black;
			OrbitColor 			= Color.Black;
			
			NucleusType = Nucleus.Info;
		}
		
		private void SetNucleusDiameter ()
		{
			//nucleus size, a percent of the bitmap size
			const double NUCLEUS_PERCENT = 0.14;
			// Rounds to the nearest pixel: 1000 × 0.14 + 0.5 = 140.5, truncated to 140.
			_nucleusDiameter = (int)(_bitmapDim * NUCLEUS_PERCENT + 0.5);
		}

		/// <summary>
		/// Shares the room left after the nucleus, one electron and one electron stroke evenly
		/// among the shells. With 1000 px, 3 shells and default widths, 140 + 83 + 16.6 = 239.6 is
		/// reserved, so the spacing is (int)(760.4 / 3) = 253. That gives orbit diameters of 393,
		/// 646 and 899. It reads UseSectionOrbits, OrbitWidth and ElectronStrokeWidth, so later
		/// changes to those take effect only at the next Element or Dimensions assignment.
		/// </summary>
		private void SetOrbitSpacing()
		{
			float elecStroke = GetElectronStrokeWidth();
			
			double totalReserveD = _nucleusDiameter + _electronDiameter + elecStroke;
				
			//calculate how much space do the orbits have to occupy
			if (UseSectionOrbits) 
			{
				//if using sections add electron width minus half of the shit
				totalReserveD += _electronDiameter / 2 + GetOrbitWidth();
			}
			
			const int margin = 0;
			
			// In section mode the reserve also gains half an electron (integer) plus the orbit pen
			// width: 239.6 + 41 + 16.6 = 297.2, so the spacing drops to 234.
			_orbSpacing = (int)((_bitmapDim - totalReserveD - margin) / _element.Shells.Length);
		}

		/// <summary>
		/// A new Graphics starts with default settings, so SetHighestQuality is reapplied each time
		/// the surface is rebuilt.
		/// </summary>
		private void SetupGraphicsObject()
		{
			if (_GFX != null)
				_GFX.Dispose();
			if (_drawingSurface != null)
				_drawingSurface.Dispose();
			
			_drawingSurface = new Bitmap(_bitmapDim, _bitmapDim);
			_GFX = Graphics.FromImage(_drawingSurface);

			_GFX.SetHighestQuality();
		}

		//gets the bitmap
		public Bitmap GetDiagram()
		{
			// Each call clears and redraws the shared bitmap, so a caller keeping an earlier
			// result sees it overwritten.
			//fill back ground
			_GFX.Clear(BackColor);
			
			// The nucleus is drawn first so the caption lands on top of it, and orbits before
			// electrons so electrons cover their rings.
			DrawNucleus();

			switch (NucleusType) {
				case Nucleus.Info:
					DrawTronInfo();
					break;
				case Nucleus.Symbol:
					DrawSymbol();
					break;
			}
			
			DrawOrbits();
			DrawElectrons();
			
			return _drawingSurface;
		}

		//this is shit for nucleus sizing, sets a font to fit as much text as possible based on max size
		private void SetWidestPossibleFont(string text)
		{
			// Restarts CaptionFont at 2 pt, then grows it 1 pt at a time until the text is as wide
			// as the nucleus less a 30% margin. For a 140 px nucleus the target is 140 - 42 = 98
			// px. The using blocks dispose each replaced font, including one assigned to
			// CaptionFont from outside.
			const float DEFAULT_FONT_SIZE = 2;
			
			using (Font oldFont = CaptionFont)
				CaptionFont = new Font(oldFont.FontFamily, DEFAULT_FONT_SIZE, oldFont.Style);
			
			float fontWidth = DEFAULT_FONT_SIZE;
			
			const float CAPTION_MARGIN = 0.3f;
			int marginWidth = (int)(CAPTION_MARGIN * _nucleusDiameter);
			
			while (fontWidth < _nucleusDiameter - marginWidth)
			{
				using (Font oldFont = CaptionFont)
					CaptionFont = new Font(oldFont.FontFamily, oldFont.Size + 1, oldFont.Style);
				// The loop stops at the first size at or over the target, so the text can
				// overshoot it by one point's growth.
				fontWidth = _GFX.MeasureString(text, CaptionFont).Width;
			}
		}

		private void DrawNucleus()
		{
			//set line stuff for nucleus
			_nucleusStroke.Width = GetNucleusStrokeWidth();
			
			//calculate diameter etc
			Size nucleusSize = new Size(_nucleusDiameter, _nucleusDiameter);

			float nucleusX = _bitmapDim / 2 - nucleusSize.Width / 2;
			float nucleusY = _bitmapDim / 2 - nucleusSize.Height / 2;
			
			var nucleusLocation = new PointF(nucleusX, nucleusY);
			
			RectangleF nucleusRect = new RectangleF(nucleusLocation, nucleusSize);
			
			//fill nucleus
			_GFX.FillEllipse(_nucleusBrush, nucleusRect);
			
			if (_nucleusStrokeWidth != 0) //dont draw if 0
			{
				_GFX.DrawEllipse(_nucleusStroke, nucleusRect);
			}
		}

		private void DrawTronInfo()
		{
			//get the strings
			string protons = "P" + _element.AtomicNumber;
			string neutrons = "N" + _element.Neutrons;
			
			var protonSize = _GFX.MeasureString(protons, CaptionFont);
			var neutronSize = _GFX.MeasureString(neutrons, CaptionFont);
			
			if (protonSize.Width > neutronSize.Width)
				SetWidestPossibleFont(protons);
			else
				SetWidestPossibleFont(neutrons);
			
			//measure size
			var protonCaptionSize = _GFX.MeasureString(protons, CaptionFont);
			var neutronCaptionSize = _GFX.MeasureString(neutrons, CaptionFont);
			
			//caption margin
			int CAPTION_MARGIN = (int)(protonCaptionSize.Height * 0.18);
			
			//calculate coordinates
			float positionX = _bitmapDim / 2 - protonCaptionSize.Width / 2;
			// The proton line ends at the centre and the neutron line starts there. Moving each
			// toward the other by 18% of the text height trims the measured padding so the lines
			// sit closer.
			float positionY = _bitmapDim / 2 - protonCaptionSize.Height + CAPTION_MARGIN;
			PointF location = new PointF(positionX, positionY);
			
			positionX = _bitmapDim / 2 - neutronCaptionSize.Width / 2;
			positionY = _bitmapDim / 2 - CAPTION_MARGIN;
			PointF location2 = new PointF(positionX, positionY);
			
			//draw
			_GFX.DrawString(protons, CaptionFont, _fontBrush, location);
			_GFX.DrawString(neutrons, CaptionFont, _fontBrush, location2);
		}

		private void DrawSymbol()
		{
			// The sizing loop stops only once the text measures wide enough, so a null or empty
			// symbol is skipped and the nucleus stays blank.
			if (string.IsNullOrEmpty(_element.Symbol))
				return;
			
			SetWidestPossibleFont(_element.Symbol);
			
			//measure size
			SizeF symbolSize = _GFX.MeasureString(_element.Symbol, CaptionFont);
			float positionX = _bitmapDim / 2 - symbolSize.Width / 2;
			float positionY = _bitmapDim / 2 - symbolSize.Height / 2;
			PointF symbolLocation = new PointF(positionX, positionY);
			
			//draw
			_GFX.DrawString(_element.Symbol, CaptionFont, _fontBrush, symbolLocation);
		}

		/// <summary>
		/// Ring i has a diameter of the nucleus plus (i + 1) spacings, matching the electron radius
		/// in DrawElectrons. Section mode adds one ring and shrinks each ring by 1.5 electron
		/// diameters (rounded), so the rings fall between electron rows. With spacing 234 and 83 px
		/// electrons, the rings are 249, 483, 717 and 951 while the electrons ride at 374, 608 and
		/// 842.
		/// </summary>
		private void DrawOrbits()
		{
			//calculate the path for nucleus electrons
			using (Pen orbitPen = new Pen(OrbitColor, GetOrbitWidth()))
			{
				//the style
				orbitPen.DashStyle = DashOrbits ? DashStyle.Dash : DashStyle.Solid;
				int numPoints = _element.Shells.Length;
				
				if (UseSectionOrbits)
				{
					//when using sections orbits we need an extra one at the end
					++numPoints;
				}
				
				double x, y;
				Size orbitSize;
				
				for (int i = 0; i < numPoints; ++i)
				{
					//D = nuceusD + spacing, for every orbit after add spacing
					int orbitDiameter = _nucleusDiameter + _orbSpacing + (_orbSpacing * i);
					if (UseSectionOrbits)
					{
						//subtract electron margin
						orbitDiameter -= (int)(_electronDiameter * 1.5 + 0.5);
					}
					
					orbitSize = new Size(orbitDiameter, orbitDiameter);
									
					x = _bitmapDim / 2 - orbitSize.Width / 2;
					y = _bitmapDim / 2 - orbitSize.Height / 2;
					
					Point orbitLocation = new Point((int)x, (int)y);
					Rectangle circleRect = new Rectangle(orbitLocation, orbitSize);
					
					//draw orbit
					if (orbitPen.Width != 0) 
						_GFX.DrawEllipse(orbitPen, circleRect);
				}
			}
		}

		/// <summary>
		/// Shells alternate between ElectronColor1 and ElectronColor2, with the innermost shell
		/// taking color 1. Electrons are spaced 360 / count degrees apart, capped at 2n² for shell
		/// n: shell 2 with 8 electrons gets 45°, and shell 3 with 1 electron puts it at the start
		/// angle.
		/// </summary>
		private void DrawElectrons()
		{
			//draw standard nuclear shells
			PointF center = new PointF(_bitmapDim / 2, _bitmapDim / 2);
			// The outline width is ElectronStrokeWidth percent of the electron diameter, and it is
			// drawn only when nonzero.
			using (Pen electronPen = new Pen(ElectronStrokeColor, GetElectronStrokeWidth()))
			{
				SolidBrush electronBrush = new SolidBrush(ElectronColor1);
	
				bool first = true;
				for (int i = 0; i < _element.Shells.Length; ++i)
				{
					//loop through each shell
					//commit to the logic of odd or even
					electronBrush.Color = first ? ElectronColor1 : ElectronColor2;
					first = !first;
					
					// Half of the DrawOrbits diameter without the section adjustment; for 1000 px
					// and 3 shells this gives radii of 196, 323 and 449.
					int orbitRadius = (_nucleusDiameter + _orbSpacing * (i + 1)) / 2;
					
					//get the possible distance based on electron dist formula, given there are less
					//electrons than allowed.
					int maxElectrons = 2 * (int)Math.Pow(i + 1, 2);
					
					double startAngle = 0; //start at north
					double possibleDistance;
					
					// Above the cap, electrons past it repeat earlier angles and are drawn over
					// them. A shell of 0 gives infinite spacing, but then the inner loop draws
					// nothing.
					if (_element.Shells[i] < maxElectrons)
					{
						//take the number of electrons and get distance that allows sane distribution.
						possibleDistance = 360d / _element.Shells[i];
					}
					else
					{
						//take max electrons and get distance that allows sane distribution.
						possibleDistance = 360d / maxElectrons;
					}
					
					//draw each point in desired orbit
					for (int j = 0; j < _element.Shells[i]; ++j)
					{
						double angle = possibleDistance * j;
						
						UnitVector electronVec = new UnitVector(center, orbitRadius, startAngle + angle);
						
						Size elecSize =  new Size(_electronDiameter, _electronDiameter);
						//draw circle around vector end point (scaled)
						float x = electronVec.EndPoint.X - elecSize.Width/2;
						float y = electronVec.EndPoint.Y - elecSize.Height/2;
						PointF electronLocation = new PointF(x, y);
						
						RectangleF electronRect = new RectangleF(electronLocation, elecSize);
						// The gradient replaces the flat fill but still takes the shell's
						// alternating color from electronBrush.
						if (UseGradientForElectrons) 
						{
							ApplyRadialGradient(electronRect, electronBrush.Color);
						}
						else
						{
							_GFX.FillEllipse(electronBrush, electronRect);
						}
						
						//only draw is width != 0
						if (electronPen.Width != 0) 
							_GFX.DrawEllipse(electronPen, electronRect);
					}
				}
				electronBrush.Dispose();
			}
		}
		
		/// <summary>
		/// Shades from the given color at the centre to its ChangeBrightness(-70) version, with
		/// that single surround color used around the whole rim.
		/// </summary>
		private void ApplyRadialGradient(RectangleF rect, Color color)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddEllipse(rect);
				using (PathGradientBrush pthGrBrush = new PathGradientBrush(path))
				{
					pthGrBrush.CenterPoint = new PointF(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
	
					pthGrBrush.CenterColor = color;
					Color[] colors = { color.ChangeBrightness(-70) };
					pthGrBrush.SurroundColors = colors;
	
					_GFX.FillPath(pthGrBrush, path);
				}
			}
		}

		/// <summary>
		/// The nucleus and electron diameters must be set before SetOrbitSpacing, which subtracts
		/// both. A Shells array of length 0 throws at the division here.
		/// </summary>
		private void UpdateBohrLayout(bool changingSize)
		{
			//electronDiameters
			_electronDiameter = _bitmapDim / _element.Shells.Length / 4;
			
			//size calculations
			SetNucleusDiameter();
			SetOrbitSpacing();
			
			// The bitmap is rebuilt only when the size changes or it does not yet exist. Any
			// existing bitmap and Graphics are disposed first.
			if (changingSize || _drawingSurface == null)
				SetupGraphicsObject();
		}

		//PROPERTIES FOR THE BOHR MODEL
		[Category("Orbits"), DefaultValue(false)]
		[Description("When true, shows the elements as sections instead of a centered path")]
		[DisplayName("Use Sections")]
		public bool UseSectionOrbits { get; set; }
		
		[Category("Orbits"), DefaultValue(20)]
		[Description("The thickness of the orbit path. Which is a percentage of the electron diameter (0-100)")]
		[DisplayName("Orbit Width")]
		public int OrbitWidth
		{ 
			get { return _orbitWidth; }
			set 
			{ 
				// Out-of-range values are clamped, not rejected: 150 stores 100 and -5 stores 0.
				// NucleusStrokeWidth and ElectronStrokeWidth do the same.
				if (value < 0)
					_orbitWidth = 0;
				else 
					if (value > 100)
					_orbitWidth = 100;
				else
					_orbitWidth = value;
			}
		}
		
		[Category("Orbits"), DefaultValue(false)]
		[Description("When true, the orbit stroke will be dashed")]
		[DisplayName("Dash Orbits")]
		public bool DashOrbits { get; set; }
		
		[Category("Orbits"), DefaultValue(typeof(Color), "Black")]
		[Description("The orbit path color")]
		[DisplayName("Orbit Color")]
		public Color OrbitColor { get; set; }
		
		[Category("Nucleus"), DefaultValue(10)]
		[Description("The thickness of the nucleus outline. Which is a percentage of the nucleus diameter (0-100)")]
		[DisplayName("Nucleus Stroke Width")]
		public int NucleusStrokeWidth
		{ 
			get { return _nucleusStrokeWidth; }
			set 
			{ 
				if (value < 0)
					_nucleusStrokeWidth = 0;
				else 
					if (value > 100)
					_nucleusStrokeWidth = 100;
				else
					_nucleusStrokeWidth = value;
			}
		}
		
		[Category("Nucleus"), DefaultValue(typeof(Color), "Black")]
		[Description("The nucleus outline color")]
		[DisplayName("Nucleus Stroke Color")]
		public Color NucleusStrokeColor
		{
			// The color lives on the reused pen, while DrawNucleus rewrites only its width.
			get { return _nucleusStroke.Color; }
			set { _nucleusStroke.Color = value; }
		}
		
		[Category("Nucleus"), DefaultValue(typeof(Color), "LightSlateGray")]
		[Description("The fill color of the nucleus")]
		[DisplayName("Nucleus Color")]
		public Color NucleusColor
		{
			get { return _nucleusBrush.Color; }
			set { _nucleusBrush.Color = value; }
		}
		
		[Category("Nucleus"), DefaultValue(Nucleus.Info)]
		[Description("Determines whats displayed in the middle")]
		[DisplayName("Nucleus Type")]
		public Nucleus NucleusType { get; set; }
		
		[Category("Nucleus"), DefaultValue(typeof(Color), "Black")]
		[Description("The color of the text in the nucleus")]
		[DisplayName("Font Color")]
		public Color FontColor
		{
			get { return _fontBrush.Color; }
			set { _fontBrush.Color = value; }
		}
		
		/// <summary>
		/// The size is ignored because SetWidestPossibleFont swaps in a new size on every caption
		/// draw and disposes the font assigned here.
		/// </summary>
		[Category("Nucleus"), DefaultValue(typeof(Font), "Verdana, 24pt, style=Bold")]
		[Description("The font of the caption that is displayed in the center (This size valuie is ignored)")]
		[DisplayName("Caption Font")]
		public Font CaptionFont { get ; set; }

		[Category("Electron"), DefaultValue(false)]
		[Description("Uses a radial gradients for the electrons. The outer color will be slightly darker than the selected electron color")]
		[DisplayName("Use Gradient For Electrons")]
		public bool UseGradientForElectrons { get; set; }
		
		[Category("Electron"), DefaultValue(20)]
		[Description("The thickness of the electrons outline. Which is a percentage of the electron diameter (0-100)")]
		[DisplayName("Electron Stroke Width")]
		public int ElectronStrokeWidth
		{ 
			get { return _electronStrokeWidth; }
			set 
			{ 
				if (value < 0)
					_electronStrokeWidth = 0;
				else 
					if (value > 100)
					_electronStrokeWidth = 100;
				else
					_electronStrokeWidth = value;
			}
		}
		
		[Category("Electron"), DefaultValue(typeof(Color), "Red")]
		[Description("The fill color of the electrons for odd shells")]
		[DisplayName("Electron Color 1")]
		public Color ElectronColor1 { get; set; }
		
		[Category("Electron"), DefaultValue(typeof(Color), "Red")]
		[Description("The fill color of the electrons for even shells")]
		[DisplayName("Electron Color 2")]
		public Color ElectronColor2 { get; set; }
		
		[Category("Electron"), DefaultValue(typeof(Color), "Black")]
		[Description("The color of the electrons stroke")]
		[DisplayName("Electron Stroke Color")]
		public Color ElectronStrokeColor { get; set; }
		
		[Description("The background color. (Select \"Transparent\" for no color)")]
		[DisplayName("Background Color"), DefaultValue(typeof(Color), "White")]
		public Color BackColor { get; set; }
		
		[Description("The current element loaded, you can change around the element data but it will not be saved")]
		[TypeConverter(typeof(ExpandableObjectConverter))] //convert to be expandible
		public Element Element 
		{
			get { return _element; }
			set
			{
				// Stored before the null check, so assigning null clears the element but keeps the
				// previous layout and bitmap.
				this._element = value;
				
				if (_element == null)
					return;
				
				UpdateBohrLayout(false);
			}
		}
		
		[Description("The width and height of the output bitmap")]
		[DisplayName("Width and Height"), DefaultValue(1000)]
		public int Dimensions {
			get { return _bitmapDim; }
			set 
			{ 
				//universal min and max
				if (value < 16) //probably too small
				{
					_bitmapDim = 16;
				}
				else if (value > 2000)
				{
					// Answering No returns without changing the size or the layout.
					DialogResult dr = MessageBox.Show("Are you sure you want to use such a high resolution?", 
					                                  Application.ProductName, 
					                                  MessageBoxButtons.YesNo, 
					                                  MessageBoxIcon.Question);
					if (dr == DialogResult.Yes)
						_bitmapDim = value;
					else
						return;
				}
				else
				{
					_bitmapDim = value;
				}
				
				// Passes true so the bitmap is rebuilt at the new size; the layout reads Element,
				// so an element must already be loaded.
				UpdateBohrLayout(true);
			}
		}

		/// <summary>
		/// Converts a percentage to pixels, e.g. 20 / 100f × 83 = 16.6. GetOrbitWidth works the
		/// same way, and GetNucleusStrokeWidth uses the nucleus diameter instead.
		/// </summary>
		private float GetElectronStrokeWidth()
		{ 
			//the returns the electron stroke width based on the percent of the diameter
			return (ElectronStrokeWidth / 100f) * _electronDiameter;
		}

		private float GetOrbitWidth()
		{ 
			return (OrbitWidth / 100f) * _electronDiameter;
		}
		
		private float GetNucleusStrokeWidth()
		{ 
			return (NucleusStrokeWidth / 100f) * _nucleusDiameter;
		}

		/// <summary>
		/// The bitmap returned by GetDiagram is disposed here, so a caller that needs it longer
		/// must copy it first.
		/// </summary>
		public void Dispose()
		{
			//dispose anything that needs disposing
			_fontBrush.Dispose();
			_nucleusStroke.Dispose();
			
			if (_drawingSurface != null)
				_drawingSurface.Dispose();
			
			if (_GFX != null)
				_GFX.Dispose();
			
			_nucleusBrush.Dispose();
		}
	}	
}
