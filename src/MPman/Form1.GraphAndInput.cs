/*
 * Plots a chosen row range of dataTable on the interval ZedGraph pane as one or two curves against
 * time, and sends device-parameter queries and settings. Each button handler sets CurrentState and
 * CurrentSendCmd and then calls SendCmd. The file also filters keystrokes in the form's text boxes
 * and keeps the two date pickers in order. ParseGps turns GPS tag text into decimal degrees in
 * nCoord and eCoord, which the map button later puts into a URL.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Globalization;
using ZedGraph;

namespace MPman
{
	public partial class Form1 : Form
	{
	#region Graph intervallum
		#region Properties
		
		/// <summary>
		/// Column 0 holds timestamp strings that become the x values. The two column indexes pick
		/// the y data, with the second curve drawn on the Y2 axis. minRowIdx and maxRowIdx are
		/// inclusive row bounds.
		/// </summary>
		private void ShowDataintervalGraph(int colIdxForCurve1, int colIdxForCurve2, int minRowIdx, int maxRowIdx, bool colorView)
		{
			zgcInterval.UseWaitCursor = true;
			// The current cursor is saved so that both the early return and the normal end can
			// restore it.
			Cursor _defCsr = Cursor;
			Cursor = Cursors.WaitCursor;

			// When column 2 is named "dig", the second index is forced equal to the first, so only
			// one curve is drawn and the Y2 axis is hidden.
			if (dataTable.Columns[2].ColumnName == "dig")
				colIdxForCurve2 = colIdxForCurve1;

			// Rejects indexes past the last column, column 0 (the time column), an empty range
			// (min equals max) and negative bounds. An overlong max is not rejected here but
			// clamped below.
			if (
				colIdxForCurve1 >= dataTable.Columns.Count || colIdxForCurve2 >= dataTable.Columns.Count 
				|| colIdxForCurve1 == 0 || colIdxForCurve2 == 0 
				|| maxRowIdx == minRowIdx 
				|| minRowIdx < 0 || maxRowIdx < 0
				)
			{
				Cursor = _defCsr;
				zgcInterval.UseWaitCursor = false;
				return;
			}

			// With 500 rows and maxRowIdx 800, the loop stops at row 499.
			if (maxRowIdx >= dataTable.Rows.Count)
				maxRowIdx = dataTable.Rows.Count - 1;

			ZedGraph.PointPairList _pointlist_c1 = new ZedGraph.PointPairList();
			ZedGraph.PointPairList _pointlist_c2 = new ZedGraph.PointPairList();

			// The extremes start reversed so the first row sets both of them.
			double _xMin = double.MaxValue;
			double _xMax = double.MinValue;

			double _y1 = 0;
			double _y2 = 0; 
			try
			{
				for (int row = minRowIdx; row <= maxRowIdx; row++)
				{
					// x is the count of days since 1899-12-30, so a timestamp one and a half days
					// after that base gives 1.5. Parsing uses the current culture.
					double _x = DateTime.Parse((string)dataTable.Rows[row].ItemArray[0]).Subtract(new DateTime(1899, 12, 30)).TotalDays;

					if (_x < _xMin)
						_xMin = _x;
					if (_xMax < _x)
						_xMax = _x;

					// A value that fails to parse throws into the catch below. Because the curve
					// list is cleared only after the loop, the previously drawn curves then stay
					// on screen.
					_y1 = double.Parse(ToDec((string)dataTable.Rows[row].ItemArray[colIdxForCurve1]));
					if (colIdxForCurve1 != colIdxForCurve2)
						_y2 = double.Parse(ToDec((string)dataTable.Rows[row].ItemArray[colIdxForCurve2]));

					_pointlist_c1.Add(_x, _y1);
					if (colIdxForCurve1 != colIdxForCurve2)
						_pointlist_c2.Add(_x, _y2);
				}

				// Clearing here, after all points are built, replaces the old curves rather than
				// adding to them.
				paneDataInterval.CurveList.Clear();
				// In colour view the curve takes its channel colour, and its Y axis labels use the
				// same colour; otherwise everything is black.
				LineItem _graphCurve1 = paneDataInterval.AddCurve(p1name, _pointlist_c1, colorView ? ChannelColor(colIdxForCurve1, false) : Color.Black, SymbolType.Circle);
				_graphCurve1.Symbol.Fill = new Fill(colorView ? ChannelColor(colIdxForCurve1, false) : Color.Black);
				
				paneDataInterval.YAxis.Scale.FontSpec.FontColor = colorView ? ChannelColor(colIdxForCurve1, false) : Color.Black;
				_graphCurve1.Symbol.Size = 4f;
				_graphCurve1.Symbol.IsVisible = true;
				_graphCurve1.Line.IsVisible = true;

				if (colIdxForCurve1 != colIdxForCurve2)
				{
					LineItem _graphCurve2 = paneDataInterval.AddCurve(p2name, _pointlist_c2, colorView ? ChannelColor(colIdxForCurve2, false) : Color.Black, SymbolType.Plus);
					_graphCurve2.Symbol.Fill = new Fill(colorView ? ChannelColor(colIdxForCurve2, false) : Color.Black);
					
					_graphCurve2.Symbol.Size = 4f;
					// The second curve uses the right-hand Y2 axis, so the two channels keep
					// separate scales.
					_graphCurve2.IsY2Axis = true;
					if (colorView )
						_graphCurve2.Line.Fill = new Fill(Color.White, ChannelColor(colIdxForCurve2, true), 270);
					_graphCurve2.Symbol.IsVisible = true;
					// In black view the dashed line tells the second curve apart; in colour view
					// its plus symbols are swapped for circles, since the colour already separates
					// the curves.
					if (!colorView)
						_graphCurve2.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
					else
						_graphCurve2.Symbol.Type = ZedGraph.SymbolType.Circle;
					
					paneDataInterval.Y2Axis.Scale.FontSpec.FontColor = colorView ? ChannelColor(colIdxForCurve2, false) : Color.Black;
					paneDataInterval.Y2Axis.IsVisible = true;
				}
				else
					paneDataInterval.Y2Axis.IsVisible = false;
				
				// The x range is set to exactly the first and last plotted times.
				paneDataInterval.XAxis.Scale.Min = _xMin;
				paneDataInterval.XAxis.Scale.Max = _xMax;
				zgcInterval.IsShowHScrollBar = true;
				zgcInterval.IsShowVScrollBar = true;
				zgcInterval.IsAutoScrollRange = true;
				zgcInterval.IsScrollY2 = true;
				// AxisChange recalculates the scales before Invalidate repaints the control.
				zgcInterval.AxisChange();
				zgcInterval.Invalidate();
			}
			catch (Exception exc)
			{
				// Any failure is only logged through Diary, and the cursor is restored below
				// either way.
				Diary("Adatmegjelenítés grafikonon HIBA: " + exc.ToString());
			}

			Cursor = _defCsr;
			zgcInterval.UseWaitCursor = false;
		}


		/// <summary>
		/// Channel numbers of 0 or below give LightYellow. Other numbers are made zero-based and
		/// cycle through four colours, so channel 5 becomes 4, 4 % 4 = 0, giving Red, or Pink when
		/// light is true. The light variant is used for the area fill.
		/// </summary>
		private Color ChannelColor(int ch, bool light)
		{
			Color _color = Color.LightYellow;

			if (0 < ch)
			{
				ch -= 1;

				switch (ch % 4)
				{
					case 0: //CH1
						_color = light ? Color.Pink : Color.Red;
						break;
					case 1: //CH2
						_color = light ? Color.PaleGreen : Color.Green;
						break;
					case 2: //CH3
						_color = light ? Color.LightSkyBlue : Color.Blue;
						break;
					case 3: //CH4
						_color = light ? Color.LightSalmon : Color.Salmon;
						break;
				}
			}

			return _color;
		}
		#endregion
		
		private void ButtShowDgv_Click(object sender, System.EventArgs e)
		{
			zgcInterval.Visible = false;
		}
	#endregion Graph intervallum
	
		private void PbSaveData_Click(object sender, System.EventArgs e)
		{
			DataToCsv();
		}

		private void PbGetCmin_Click(object sender, System.EventArgs e)
		{
			GetCmin(States.CMIN_KÉRDEZÉSE);
		}

		/// <summary>
		/// Takes the state as a parameter; the button passes CMIN_KÉRDEZÉSE. An empty tag pair is
		/// sent as the query.
		/// </summary>
		void GetCmin(States st)
		{
			CurrentState = st;
			CurrentSendCmd = "<cmin></cmin>";
			SendCmd();
		}

		//---------

		private void PbSetCmin_Click(object sender, System.EventArgs e)
		{
			int v;
			// Only positive integers are sent: "25" becomes "<cmin>25</cmin>". A value of zero, a
			// negative value or non-numeric text shows a message and sends nothing.
			if (int.TryParse(tbCmin.Text, out v) && 0 < v)
			{
				CurrentState = States.CMIN_BEÁLLÍTÁSA;
				CurrentSendCmd = "<cmin>" + v + "</cmin>";
				SendCmd();
			}
			else
				MessageBox.Show("pozitív számértéket lehet csak beállítani!");

		}

		//----------

		private void PbGetCmax_Click(object sender, System.EventArgs e)
		{
			GetCmax(States.CMAX_KÉRDEZÉSE);
		}

		void GetCmax(States st)
		{
			CurrentState = st;
			CurrentSendCmd = "<cmax></cmax>";
			SendCmd();
		}

		private void PbSetCmax_Click(object sender, System.EventArgs e)
		{
			int v;
			if (int.TryParse(tbCmax.Text, out v) && 0 < v)
			{
				CurrentState = States.CMAX_BEÁLLÍTÁSA;
				CurrentSendCmd = "<cmax>" + v + "</cmax>";
				SendCmd();
			}
			else
				MessageBox.Show("pozitív számértéket lehet csak beállítani!");
		}

		//----------

		private void PbGetMaxErr_Click(object sender, System.EventArgs e)
		{
			GetMaxErr(States.MAXERR_KÉRDEZÉSE);
		}

		void GetMaxErr(States st)
		{
			CurrentState = st;
			// Unlike cmin and cmax, the max-error query and setting use two different tag names.
			CurrentSendCmd = "<GetMaxErr></GetMaxErr>";
			SendCmd();
		}
		
		private void PbSetMaxErr_Click(object sender, System.EventArgs e)
		{
			int v;
			if (int.TryParse(tbMaxErr.Text, out v) && 0 < v)
			{
				CurrentState = States.MAXERR_BEÁLLÍTÁSA;
				CurrentSendCmd = "<SetMaxErr>" + v + "</SetMaxErr>";
				SendCmd();
			}
			else
				MessageBox.Show("pozitív számértéket lehet csak beállítani!");
		}

		//-------------

		private void PbGetCsq_Click(object sender, System.EventArgs e)
		{
			GetCsq(States.TÉRERŐ_KÉRDEZÉSE);
		}

		void GetCsq(States st)
		{
			CurrentState = st;
			CurrentSendCmd = "<csq></csq>";
			SendCmd();
		}

		//------------- dátum kezelés

		private void DtpDataDtTo_ValueChanged(object sender, System.EventArgs e)
		{
			// Both date handlers apply the same rule: if From is later than To, To becomes From
			// plus one minute. Setting To raises this handler again, but the condition is then
			// false, so it stops.
			if (dtpDataDtFrom.Value > dtpDataDtTo.Value)
				dtpDataDtTo.Value = dtpDataDtFrom.Value.AddMinutes(1);
		}

		private void DtpDataDtFrom_ValueChanged(object sender, System.EventArgs e)
		{
			if (dtpDataDtFrom.Value > dtpDataDtTo.Value)
				dtpDataDtTo.Value = dtpDataDtFrom.Value.AddMinutes(1);
		}

        /// <summary>
        /// Decides for each keystroke whether it may enter the box. Setting e.Handled to true
        /// suppresses the character. The text type switches on the allowed character groups.
        /// </summary>
        private void Discard_DisabledChar_InTextBoxText(
			TextTypes textTypeEnabled, 
			TextBox tb, 
			KeyPressEventArgs e
			)
        {
			bool _alphaIsEnabled = false;
			bool _numberIsEnabled = false;
			bool _commaIsEnabled = false;
			bool _minusIsEnabled = false;	

			switch (textTypeEnabled)
			{
			case TextTypes.alpha:
					_alphaIsEnabled = true;
					break;
			case TextTypes.alphanumeric:
					_alphaIsEnabled = true;
					_numberIsEnabled = true;
					break;
			case TextTypes.unsignedInteger:
					_numberIsEnabled = true;
					break;
			case TextTypes.signedInteger:
					_numberIsEnabled = true;
					_minusIsEnabled = true;
					break;
			case TextTypes.unsignedFloat:
					_numberIsEnabled = true;
					_commaIsEnabled = true;
					break;
			case TextTypes.signedFloat:
					_numberIsEnabled = true;
					_commaIsEnabled = true;
					_minusIsEnabled = true;
					break;
			}

			bool _acceptKeyPress = false;

			char key = e.KeyChar;

			// Betűk
			if (_alphaIsEnabled)
				if ((key >= 'A') && (key <= 'Z') || (key >= 'a') && (key <= 'z'))
					_acceptKeyPress = true;

			// Számjegyek
			if (_numberIsEnabled)
			{
				if ((key >= '0') && (key <= '9'))
					_acceptKeyPress = true;

				//tizedes(vessző) és mínusz
				if (_commaIsEnabled)
				{
					// A decimal separator is accepted only after at least one character, or after
					// the first two when a minus sign is present, and only if the text has no ','
					// or '.' yet. Only the first character of the culture's separator is compared.
					// For example, with text "-" and the caret at 1 the separator is rejected,
					// while with "-3" and the caret at 2 it is accepted.
					if (tb.Text.Contains("-") && 1 < tb.SelectionStart 
						|| !tb.Text.Contains("-") && 0 < tb.SelectionStart)
						if (!tb.Text.Contains(",") 
							&& !tb.Text.Contains(".")
							&& key == Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]
							)
							_acceptKeyPress = true;
				}

				//mínusz
				if (_minusIsEnabled
					& tb.SelectionStart == 0
					& key == '-')
					_acceptKeyPress = true;
			}

			//standard billentyűk megengedése
			if (key == (char)Keys.Back) //vissza
				_acceptKeyPress = true;

			// Backspace is always let through so that text can still be deleted.
			e.Handled = !_acceptKeyPress;
        }

		/// <summary>
		/// Each handler below only maps its text box to an allowed text type.
		/// </summary>
		private void tbEID_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.unsignedInteger, (TextBox)sender, e);
		}

		private void tbDataPeriod_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.unsignedInteger, (TextBox)sender, e);
		}

		private void tbSaveData_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.unsignedInteger, (TextBox)sender, e);
		}

		private void tbCh0Range_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.unsignedFloat, (TextBox)sender, e);
		}

		private void tbCh0Offset_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.signedFloat, (TextBox)sender, e);
		}
		
		private void tbCh1Range_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.unsignedFloat, (TextBox)sender, e);
		}

		private void tbCh1Offset_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.signedFloat, (TextBox)sender, e);
		}
	
		private void tbSavePeriodMinute_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.unsignedInteger, (TextBox)sender, e);
		}

		private void tbCh0Limit1_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.unsignedFloat, (TextBox)sender, e);
		}

		private void tbCh2Limit1_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.signedInteger, (TextBox)sender, e);
		}

		private void tbP1_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.unsignedInteger, (TextBox)sender, e);
		}

		private void tbAPN_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.alphanumeric, (TextBox)sender, e);
		}

		private void tbPort_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.unsignedInteger, (TextBox)sender, e);
		}

		private void tbCmin_KeyPress(object sender, KeyPressEventArgs e)
		{
			Discard_DisabledChar_InTextBoxText(TextTypes.unsignedInteger, (TextBox)sender, e);
		}
		
		private void pbDelEvents_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Biztosan törölje az eseményeket?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
				DelEvents(States.ESEMÉNYEK_TÖRLÉSE);
		}

		/// <summary>
		/// Requires a read_at tag that parses as a date before either coordinate is read. The
		/// parsed date itself is not used further.
		/// </summary>
		private void ParseGps(string strGps)
		{
			Diary("ParseGps()");
			string sta;
			DateTime sdt;
			if (TagValue(strGps, "read_at", 0, out sta) && DateTime.TryParse(sta, out sdt))
			{
				bool _nOk = false;
				string _nsta;
				string _ndg;
				string _nmin;
				double _ndgVal;
				double _nminVal;
				if (
				
					TagValue(strGps, "N",0, out _nsta)
					&& TagValue(_nsta, "deg", 0, out _ndg)
					&& TagValue(_nsta, "min", 0, out _nmin)
					&& double.TryParse(_ndg, out _ndgVal)
					&& double.TryParse(_nmin.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out _nminVal)
					)
				{
					// Converts degrees and minutes to decimal degrees: 47 degrees and 30.0 minutes
					// gives 47.5.
					nCoord = _ndgVal + _nminVal / 60;
					_nOk = true;
					Diary("nCoord=" + nCoord.ToString());
				}
				if (!_nOk)
				{
					Diary("nCoord nem olvasható ki");
				}
				bool _eOk = false;
				string _esta;
				string _edg;
				string _emin;
				double _edgVal;
				double _eminVal;
				if (
					TagValue(strGps, "E", 0, out _esta)
					&& TagValue(_esta, "deg", 0, out _edg)
					&& TagValue(_esta, "min", 0, out _emin)
					&& double.TryParse(_edg, out _edgVal)
					&& double.TryParse(_emin.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out _eminVal)
					)
				{
					// Each coordinate is updated on its own, so if one fails to parse, that field
					// keeps its previous value.
					eCoord = _edgVal + _eminVal / 60;
					_eOk = true;
					Diary("eCoord=" + eCoord.ToString());
				}
				if (!_eOk)
				{
					Diary("eCoord nem olvasható ki");
				}
				// The text box is updated only when both coordinates parsed in this call.
				if (_eOk & _nOk)
				{
					tbGPS.Text = "N " + nCoord.ToString("0.000000") + "°   E " + eCoord.ToString("0.000000") + "°";
				}
			}
			else
			{
				Diary("gps read_at nem olvasható ki");
			}
		}

		private void pbGetBrowser_Click(object sender, System.EventArgs e)
		{
			//---------------- google maps
			try
			{
				// ToString uses the current culture, so commas are turned into dots for the URL;
				// 47,5 becomes 47.5. A failure to start the browser is only logged.
				System.Diagnostics.Process.Start("http://www.google.com/maps/place/" + nCoord.ToString().Replace(",", ".") + "," + eCoord.ToString().Replace(",", "."));
			}
			catch (Exception exc)
			{
				Diary("Gps Process.Start() :" + exc.ToString());
			}
		}

		/// <summary>
		/// Managed components are disposed only when disposing is true, and the base class is
		/// always called.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
