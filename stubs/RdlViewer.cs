// Stand-in for the report renderer fyiReporting.RdlViewer: no layout engine. It reads the data set
// names, their fields and the page size from the RDL, lays the rows into pages of text lines and
// prints them: the parameter values, then a line a row.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace fyiReporting.RdlViewer
{
	/// <summary>
	/// Zbiór danych raportu: pola z RDL i przekazana tabela
	/// </summary>
	public class ZbiorDanych
	{
		public List<string> Pola = new List<string>();
		public DataTable Dane = null;

		public void SetData(DataTable tabela)
		{
			Dane = tabela;
		}
	}

	/// <summary>
	/// Raport wczytany z RDL
	/// </summary>
	public class Raport
	{
		public Dictionary<string, ZbiorDanych> DataSets = new Dictionary<string, ZbiorDanych>();
	}

	/// <summary>
	/// Podgląd i wydruk raportu RDL
	/// </summary>
	public class RdlViewer
	{
		/// <summary>
		/// Odstęp linii i margines w punktach
		/// </summary>
		const float WysokoscLinii = 12;
		const float Margines = 36;

		private string m_strSourceRdl = null;
		private List<List<string>> m_Strony = new List<List<string>>();

		public Raport Report { get; private set; }
		/// <summary>
		/// Parametry raportu: "nazwa=wartość&amp;..."
		/// </summary>
		public string Parameters { get; set; } = string.Empty;
		/// <summary>
		/// Rozmiar strony w punktach
		/// </summary>
		public float PageWidth { get; private set; }
		public float PageHeight { get; private set; }
		public int PageCurrent { get; set; } = 1;
		public int PageCount { get { return m_Strony.Count; } }

		/// <summary>
		/// Tekst RDL; wczytuje zbiory danych z polami i rozmiar strony
		/// </summary>
		public string SourceRdl
		{
			get { return m_strSourceRdl; }
			set
			{
				XDocument rdl = XDocument.Parse(value);
				Raport raport = new Raport();

				foreach (XElement ds in rdl.Descendants().Where(x => x.Name.LocalName == "DataSet"))
				{
					ZbiorDanych zbior = new ZbiorDanych();
					zbior.Pola.AddRange(ds.Descendants().Where(x => x.Name.LocalName == "DataField").Select(x => x.Value.Trim()));
					raport.DataSets.Add((string)ds.Attribute("Name"), zbior);
				}

				PageWidth = Rozmiar(rdl, "PageWidth", 8.5f * 72);
				PageHeight = Rozmiar(rdl, "PageHeight", 11f * 72);
				Report = raport;
				m_strSourceRdl = value;
				m_Strony.Clear();
			}
		}

		/// <summary>
		/// Rozmiar z RDL (in, cm, mm, pt) w punktach
		/// </summary>
		private static float Rozmiar(XDocument rdl, string nazwa, float domyslny)
		{
			XElement el = rdl.Descendants().FirstOrDefault(x => x.Name.LocalName == nazwa);
			if (el == null)
				return domyslny;

			string tekst = el.Value.Trim();
			string jednostka = tekst.Substring(tekst.Length - 2);
			float wartosc = float.Parse(tekst.Substring(0, tekst.Length - 2), CultureInfo.InvariantCulture);
			switch (jednostka)
			{
				case "in": return wartosc * 72;
				case "cm": return wartosc * 72 / 2.54f;
				case "mm": return wartosc * 72 / 25.4f;
				default: return wartosc;
			}
		}

		/// <summary>
		/// Układa strony: na każdej wartości parametrów, potem wiersze danych
		/// </summary>
		public void Rebuild()
		{
			List<string> naglowek = new List<string>();
			foreach (string parametr in Parameters.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int i = parametr.IndexOf('=');
				naglowek.Add(i < 0 ? parametr : parametr.Substring(0, i) + ": " + parametr.Substring(i + 1));
			}
			naglowek.Add(string.Empty);

			List<string> wiersze = new List<string>();
			foreach (ZbiorDanych zbior in Report.DataSets.Values.Where(z => z.Dane != null))
			{
				foreach (DataRow row in zbior.Dane.Rows)
					wiersze.Add(string.Join("  ", zbior.Pola.Select(p => Tekst(row[p]))));
			}

			int naStronie = Math.Max(1, (int)((PageHeight - 2 * Margines) / WysokoscLinii) - naglowek.Count);
			m_Strony.Clear();
			for (int i = 0; i == 0 || i < wiersze.Count; i += naStronie)
				m_Strony.Add(naglowek.Concat(wiersze.Skip(i).Take(naStronie)).ToList());

			PageCurrent = 1;
		}// Rebuild

		private static string Tekst(object wartosc)
		{
			if (wartosc is DateTime)
				return ((DateTime)wartosc).ToString("dd-MM-yyyy");

			return Convert.ToString(wartosc);
		}

		/// <summary>
		/// Drukuje strony od FromPage do ToPage
		/// </summary>
		public void Print(PrintDocument pd)
		{
			int strona = Math.Max(1, pd.PrinterSettings.FromPage);
			int ostatnia = Math.Min(pd.PrinterSettings.ToPage, PageCount);
			if (strona > ostatnia)
				return;

			PrintPageEventHandler drukujStrone = delegate(object sender, PrintPageEventArgs e)
			{
				e.Graphics.PageUnit = GraphicsUnit.Point;
				using (Font font = new Font(FontFamily.GenericMonospace, 8))
				{
					float y = Margines;
					foreach (string linia in m_Strony[strona - 1])
					{
						e.Graphics.DrawString(linia, font, Brushes.Black, Margines, y);
						y += WysokoscLinii;
					}
				}
				strona++;
				e.HasMorePages = strona <= ostatnia;
			};

			pd.PrintPage += drukujStrone;
			try
			{
				pd.Print();
			}
			finally
			{
				pd.PrintPage -= drukujStrone;
			}
		}// Print
	}
}
