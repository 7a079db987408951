using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Sirius;
using SprzedazWgFormPlatnosci;
using Xunit;

// Baza i rejestr są wspólne dla wszystkich testów
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Testy
{
	/// <summary>
	/// Baza zastępcza: czyszczenie i wstawianie danych testu
	/// </summary>
	static class Baza
	{
		public const string PolaczenieOleDb = "Provider=SQLOLEDB.1;Data Source=localhost;Initial Catalog=firma;User ID=firma;Password=firma";
		const string Polaczenie = "Host=localhost;Database=firma;Username=firma;Password=firma";

		/// <summary>
		/// Wykonuje polecenie z parametrami @p0, @p1...
		/// </summary>
		public static void Sql(string sql, params object[] wartosci)
		{
			using (NpgsqlConnection conn = new NpgsqlConnection(Polaczenie))
			using (NpgsqlCommand comm = new NpgsqlCommand(sql, conn))
			{
				conn.Open();
				for (int i = 0; i < wartosci.Length; i++)
					comm.Parameters.AddWithValue("p" + i, wartosci[i]);
				comm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Pusta baza z firmą (NIP), magazynami 1 i 2 i kontrahentami "Jan Kowalski" (adrh_Id 1) i "Anna Nowak" (2)
		/// </summary>
		public static void Wyczysc(string nip = "123-456-32-18")
		{
			Sql("DELETE FROM dok__Dokument; DELETE FROM adr__Ewid; DELETE FROM adr_Historia; DELETE FROM sl_FormaPlatnosci; DELETE FROM sl_Magazyn; DELETE FROM pd_Uzytkownik");
			Sql("INSERT INTO adr__Ewid (adr_IdObiektu, adr_TypAdresu, adr_Nazwa, adr_NIP) VALUES (1, 8, 'Firma', @p0)", nip);
			Sql("INSERT INTO sl_Magazyn VALUES (1, 'MAG', 'Magazyn główny'), (2, 'SKL', 'Sklep')");
			Sql("INSERT INTO adr_Historia VALUES (1, 'Jan Kowalski'), (2, 'Anna Nowak')");
		}

		/// <summary>
		/// Dokument; wartość brutto to suma kwot, chyba że podano inną
		/// </summary>
		public static void Dokument(int id, string numer, DateTime data, decimal gotowka = 0, decimal karta = 0, decimal kredyt = 0,
			decimal przelew = 0, decimal doZaplaty = 0, int typ = 21, int podtyp = 0, int magazyn = 1, decimal? brutto = null, int kartaId = 0, int platnik = 1)
		{
			decimal wartosc = brutto ?? gotowka + karta + kredyt + przelew + doZaplaty;
			Sql("INSERT INTO dok__Dokument VALUES (@p0, @p1, @p2, @p0, @p3, @p4, @p5, @p13, @p6, @p6, @p7, @p8, @p9, @p10, @p11, @p12, NULL)",
				id, typ, podtyp, numer, data, magazyn, wartosc, gotowka, karta, kredyt, przelew, doZaplaty, kartaId, platnik);
		}
	}

	/// <summary>
	/// Okno zestawienia za kontrolą licencji: test wykonuje kroki FrmMainLoad, które następują po niej
	/// </summary>
	class Okno : IDisposable
	{
		public frmMain Form;

		public Okno()
		{
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
			Form = new frmMain(new ADODB.ConnectionClass { ConnectionString = Baza.PolaczenieOleDb }, "ADMIN");
			typeof(Form).GetEvent("Load").RemoveEventHandler(Form, Delegat<EventHandler>("FrmMainLoad"));

			object polaczenie = Pole<object>("_connection");
			polaczenie.GetType().GetMethod("Open").Invoke(polaczenie, null);

			ToolStripComboBox magazyny = Pole<ToolStripComboBox>("tcmbMagazyny");
			magazyny.Items.Add(new ComboItem(">> wszystkie <<", 0));
			magazyny.Items.Add(new ComboItem("MAG - Magazyn główny", 1));
			magazyny.Items.Add(new ComboItem("SKL - Sklep", 2));

			UstawPole("m_bLoadForm", true);
			magazyny.SelectedIndex = 0;
			Pole<ToolStripComboBox>("tcmbOkres").SelectedIndex = 0;
			Pole<ToolStripComboBox>("tcmbTyp").SelectedIndex = 0;
			UstawPole("m_bLoadForm", false);

			Siatka.DataSource = Wywolaj("PobierzDane");
			Wywolaj("Filtruj");
			Wywolaj("FormatujSiatke", Siatka);
			Wywolaj("SetLabelValue");
			Siatka.SortChanged += Delegat<EventHandler>("SortChanged");
			Wywolaj("SortList", Pole<ToolStripMenuItem>("mnUporzadkuj").DropDownItems[0], null);
			Form.Show();
		}

		public GridView Siatka
		{
			get { return Pole<GridView>("myResultGrid"); }
		}

		/// <summary>
		/// Numery wyświetlanych dokumentów w kolejności siatki
		/// </summary>
		public string[] Numery
		{
			get { return Siatka.dataView.Cast<DataRowView>().Select(r => r["w_Numer"].ToString()).ToArray(); }
		}

		public T Pole<T>(string nazwa)
		{
			return (T)typeof(frmMain).GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
		}

		public void UstawPole(string nazwa, object wartosc)
		{
			typeof(frmMain).GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, wartosc);
		}

		/// <summary>
		/// Wywołuje metodę okna, np. procedurę obsługi kliknięcia
		/// </summary>
		public object Wywolaj(string nazwa, params object[] parametry)
		{
			return typeof(frmMain).GetMethod(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, parametry);
		}

		/// <summary>
		/// Wybór użytkownika w liście paska narzędzi (przez jej ComboBox, jak kliknięcie)
		/// </summary>
		public void Wybierz(string lista, int indeks)
		{
			Pole<ToolStripComboBox>(lista).ComboBox.SelectedIndex = indeks;
		}

		public void Kliknij(string metoda)
		{
			Wywolaj(metoda, null, EventArgs.Empty);
		}

		private T Delegat<T>(string metoda) where T : class
		{
			return Delegate.CreateDelegate(typeof(T), Form, typeof(frmMain).GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance)) as T;
		}

		public void Dispose()
		{
			if (!Form.IsDisposed)
				Form.Close();
		}
	}

	/// <summary>
	/// Odpowiada na okno modalne (komunikat lub dialog) z timera
	/// </summary>
	static class Dialog
	{
		/// <summary>
		/// Gdy pojawi się okno modalne typu T, wykonuje na nim akcję i zamyka je z wynikiem (OK: przyciskiem akceptacji)
		/// </summary>
		public static void Odpowiedz<T>(Action<T> akcja = null, DialogResult wynik = DialogResult.OK) where T : Form
		{
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				T okno = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal);
				if (okno == null)
					return;

				timer.Dispose();
				if (akcja != null)
					akcja(okno);
				if (wynik == DialogResult.OK && okno.AcceptButton != null)
					okno.AcceptButton.PerformClick();
				else
					okno.DialogResult = wynik;
			};
			timer.Start();
		}

		/// <summary>
		/// Tekst okna komunikatu: tytuł i pola tekstowe
		/// </summary>
		public static string Tekst(Form okno)
		{
			return okno.Text + string.Concat(okno.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
				.Where(p => p.FieldType == typeof(string)).Select(p => " " + p.GetValue(okno)));
		}
	}
}
