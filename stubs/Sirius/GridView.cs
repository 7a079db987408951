// Stand-in for the grid library Sirius: a DataGrid bound to a DataView, sorted by the column whose
// header was clicked (or chosen by the program), keeping each column's width in the registry.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Sirius
{
	/// <summary>
	/// Siatka wyświetlająca DataView, sortowana kliknięciem w nagłówek kolumny
	/// </summary>
	public class GridView : DataGrid
	{
		/// <summary>
		/// Wyświetlany widok danych (ustawiany razem z DataSource)
		/// </summary>
		public DataView dataView = null;
		/// <summary>
		/// Numer kolumny sortowania (od 1, liczone tylko kolumny z nagłówkiem; 0 = brak)
		/// </summary>
		public int SortedColumn { get; set; }
		/// <summary>
		/// Kierunek sortowania: true rosnąco
		/// </summary>
		public bool SortAscent { get; set; } = true;
		/// <summary>
		/// Klucz rejestru (HKCU), pod którym siatka zapisuje szerokości kolumn
		/// </summary>
		public string RegisterPrefsPath { get; set; }
		/// <summary>
		/// Liczba linii tekstu w wierszu
		/// </summary>
		public int RowLines { get; set; } = 1;
		/// <summary>
		/// Zgłaszane po każdym sortowaniu
		/// </summary>
		public event EventHandler SortChanged;

		// Liczba wierszy widoku przy ostatniej zmianie
		private int m_nWierszy = 0;

		/// <summary>
		/// Źródło danych; zmiany DataView siatka słyszy przed zarządcą listy DataGrid
		/// </summary>
		public new object DataSource
		{
			get { return base.DataSource; }
			set
			{
				if (dataView != null)
					dataView.ListChanged -= PrzedZmianaWidoku;
				if (value is DataView)
				{
					((DataView)value).ListChanged += PrzedZmianaWidoku;
					m_nWierszy = ((DataView)value).Count;
				}
				base.DataSource = value;
			}
		}

		/// <summary>
		/// Wysokość wiersza
		/// </summary>
		public int RowHeight
		{
			get { return PreferredRowHeight; }
			set
			{
				PreferredRowHeight = value;
				UstawWysokoscWiersza(null, null);
			}
		}

		public GridView()
		{
			// Style dodane później dostają tę samą wysokość wiersza
			TableStyles.CollectionChanged += UstawWysokoscWiersza;
		}

		private void UstawWysokoscWiersza(object sender, EventArgs e)
		{
			foreach (DataGridTableStyle style in TableStyles)
				style.PreferredRowHeight = PreferredRowHeight;
		}

		// DataGrid z Mono przechodzi do pierwszego wiersza, zanim utworzy wiersze: gdy widok bez
		// wierszy znów je ma, rzuca tam wyjątek (DataView go połyka) i siatka zostaje pusta.
		// Związana na nowo, najpierw tworzy wiersze.
		private void PrzedZmianaWidoku(object sender, ListChangedEventArgs e)
		{
			DataView dv = dataView;

			if (m_nWierszy == 0 && dv.Count > 0)
			{
				base.DataSource = null;
				base.DataSource = dv;
			}
			m_nWierszy = dv.Count;
		}

		protected override void OnDataSourceChanged(EventArgs e)
		{
			dataView = DataSource as DataView;
			base.OnDataSourceChanged(e);
		}

		/// <summary>
		/// Ustawia sortowanie widoku według SortedColumn i SortAscent i zgłasza SortChanged
		/// </summary>
		public void MakeSort()
		{
			string strSort = string.Empty;
			int n = 0;

			if (TableStyles.Count > 0)
			{
				foreach (DataGridColumnStyle style in TableStyles[0].GridColumnStyles)
				{
					if (style.HeaderText.Length != 0 && ++n == SortedColumn)
						strSort = "[" + style.MappingName + "]" + (SortAscent ? " ASC" : " DESC");
				}
			}

			if (dataView != null)
				dataView.Sort = strSort;

			SortChanged?.Invoke(this, EventArgs.Empty);
		}// MakeSort

		/// <summary>
		/// Kliknięcie w nagłówek kolumny sortuje według niej, ponowne kliknięcie odwraca kierunek
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			HitTestInfo hti = HitTest(e.X, e.Y);

			if (hti.Type == HitTestType.ColumnHeader && TableStyles.Count > 0)
			{
				GridColumnStylesCollection kolumny = TableStyles[0].GridColumnStyles;
				int n = 0;

				for (int i = 0; i <= hti.Column && i < kolumny.Count; i++)
				{
					if (kolumny[i].HeaderText.Length != 0)
						n++;
				}

				if (hti.Column < kolumny.Count && kolumny[hti.Column].HeaderText.Length != 0)
				{
					if (n == SortedColumn)
						SortAscent = !SortAscent;
					else
					{
						SortedColumn = n;
						SortAscent = true;
					}

					MakeSort();
				}
			}

			base.OnMouseDown(e);
		}// OnMouseDown
	}
}
