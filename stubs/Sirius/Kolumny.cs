// Stand-in for the grid library Sirius: the column styles (text, date, current-row arrow) and the
// combo box item.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Sirius
{
	/// <summary>
	/// Wspólna część kolumn siatki: tylko do odczytu, rysuje tekst komórki i zapisuje swoją szerokość
	/// </summary>
	public abstract class KolumnaSiatki : DataGridColumnStyle
	{
		protected GridView m_Siatka;
		protected Font m_Font;

		/// <summary>
		/// Indeks kolumny w tabeli danych
		/// </summary>
		public int ListNumber { get; set; } = -1;
		/// <summary>
		/// Format wartości
		/// </summary>
		public string StringFormat { get; set; }
		/// <summary>
		/// Wyrównanie tekstu w komórce
		/// </summary>
		public StringAlignment StringAlignment { get; set; } = StringAlignment.Near;

		protected KolumnaSiatki(GridView gv, Font font)
		{
			m_Siatka = gv;
			m_Font = font;
			WidthChanged += ZapiszSzerokosc;
		}

		/// <summary>
		/// Zapisuje szerokość kolumny pod jej MappingName w kluczu RegisterPrefsPath siatki
		/// </summary>
		private void ZapiszSzerokosc(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(m_Siatka.RegisterPrefsPath) || string.IsNullOrEmpty(MappingName))
				return;

			Registry.CurrentUser.CreateSubKey(m_Siatka.RegisterPrefsPath).SetValue(MappingName, Width);
		}

		/// <summary>
		/// Tekst wyświetlany dla wartości komórki
		/// </summary>
		protected virtual string Tekst(object wartosc)
		{
			return string.Format(StringFormat ?? "{0}", wartosc);
		}

		private object Wartosc(CurrencyManager source, int rowNum)
		{
			DataRowView drv = source.List[rowNum] as DataRowView;
			if (drv != null && ListNumber >= 0)
				return drv.Row[ListNumber];

			return GetColumnValueAtRow(source, rowNum);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			g.FillRectangle(backBrush, bounds);

			using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
			{
				sf.Alignment = StringAlignment;
				sf.LineAlignment = StringAlignment.Center;
				sf.Trimming = StringTrimming.EllipsisCharacter;
				g.DrawString(Tekst(Wartosc(source, rowNum)), m_Font ?? m_Siatka.Font, foreBrush, bounds, sf);
			}
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			Paint(g, bounds, source, rowNum, SystemBrushes.Window, SystemBrushes.WindowText, alignToRight);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			Paint(g, bounds, source, rowNum, false);
		}

		protected override void Abort(int rowNum)
		{
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			return true;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
		}

		protected override int GetMinimumHeight()
		{
			return m_Siatka.RowHeight;
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return m_Siatka.RowHeight;
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
			return new Size(Width, m_Siatka.RowHeight);
		}
	}

	/// <summary>
	/// Kolumna tekstowa; StringFormat złożony, np. "{0:#,##0.00}"
	/// </summary>
	public class TextColumn : KolumnaSiatki
	{
		public TextColumn(GridView gv, Font font) : base(gv, font)
		{
		}
	}

	/// <summary>
	/// Kolumna daty; StringFormat to format daty, np. "dd-MM-yyyy"
	/// </summary>
	public class DateColumn : KolumnaSiatki
	{
		public DateColumn(GridView gv, Font font) : base(gv, font)
		{
		}

		protected override string Tekst(object wartosc)
		{
			if (wartosc is DateTime)
				return ((DateTime)wartosc).ToString(StringFormat);

			return Convert.ToString(wartosc);
		}
	}

	/// <summary>
	/// Wąska kolumna ze strzałką przy bieżącym wierszu
	/// </summary>
	public class ArrowColumn : KolumnaSiatki
	{
		public ArrowColumn(GridView gv) : base(gv, null)
		{
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			g.FillRectangle(backBrush, bounds);

			if (rowNum != m_Siatka.CurrentRowIndex)
				return;

			int h = Math.Min(bounds.Height, bounds.Width) / 2;
			int x = bounds.Left + (bounds.Width - h / 2) / 2;
			int y = bounds.Top + bounds.Height / 2;
			g.FillPolygon(foreBrush, new Point[] { new Point(x, y - h / 2), new Point(x + h / 2, y), new Point(x, y + h / 2) });
		}
	}

	/// <summary>
	/// Pozycja listy rozwijanej: tekst i przypisana wartość
	/// </summary>
	public class ComboItem
	{
		public string Text { get; set; }
		public object Value { get; set; }

		public ComboItem(string text, object value)
		{
			Text = text;
			Value = value;
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
