/*
 * Drives the sales list window through Okno against a freshly cleared database, then checks the
 * shown document numbers, payment texts and summary labels. Every test starts with Baza.Wyczysc
 * because the database and the registry are shared. Each modal dialog is answered by arming
 * Dialog.Odpowiedz before the click that opens it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Testy
{
	public class ListaTest
	{
		/// <summary>
		/// Dzisiejsze dokumenty sprzedaży z formami płatności, znak zwrotów i sumy
		/// </summary>
		[Fact]
		public void ListaPokazujeDzisiejszeDokumentySprzedazyZSumami()
		{
			Baza.Wyczysc();
			// Payment forms 1 and 2 point to these two card operators, so kartaId 1 and 2 on the
			// documents below select the first and the second operator.
			Baza.Sql("INSERT INTO adr__Ewid VALUES (10, 1, 'PolCard', NULL), (11, 1, 'eCard', NULL)");
			Baza.Sql("INSERT INTO sl_FormaPlatnosci VALUES (1, 10, NULL), (2, 11, NULL)");
			// Seven documents are expected in the default list: FZ 1 (type 2, subtype 1), ZK 1
			// (type 15) and yesterday's PA 3 are left out.
			Baza.Dokument(1, "FS 1", DateTime.Today, gotowka: 50, karta: 20, typ: 6, kartaId: 1);
			Baza.Dokument(2, "PA 1", DateTime.Today, karta: 30, kartaId: 2);
			Baza.Dokument(3, "PA 2", DateTime.Today, karta: 5, kartaId: 1);
			Baza.Dokument(4, "ZW 1", DateTime.Today, gotowka: 10, typ: 14);
			Baza.Dokument(5, "FK 1", DateTime.Today, gotowka: 15, typ: 6, brutto: -15);
			Baza.Dokument(6, "RA 1", DateTime.Today, przelew: 100, kredyt: 1, doZaplaty: 2, typ: 4);
			Baza.Dokument(7, "FS 2", DateTime.Today, gotowka: 7, typ: 2, podtyp: 0);
			Baza.Dokument(8, "FZ 1", DateTime.Today, gotowka: 8, typ: 2, podtyp: 1);
			Baza.Dokument(9, "ZK 1", DateTime.Today, gotowka: 9, typ: 15);
			Baza.Dokument(10, "PA 3", DateTime.Today.AddDays(-1), gotowka: 11);

			using (Okno okno = new Okno())
			{
				// The list opens sorted by number in ordinal order, which fixes the row indexes
				// used below: FK 1 is row 0, FS 1 row 1, RA 1 row 5 and ZW 1 row 6.
				Assert.Equal(new[] { "FK 1", "FS 1", "FS 2", "PA 1", "PA 2", "RA 1", "ZW 1" }, okno.Numery);
				DataRowView fs1 = okno.Siatka.dataView[1];
				// Payment text gives each non-zero method with a dot-decimal amount, two spaces
				// apart, while the summary labels use the Polish comma format that Okno sets.
				Assert.Equal("gotówka (50.00)  karta (20.00)", fs1["w_Platnosc"]);
				Assert.Equal("PolCard", fs1["w_ObslugaPlatnosci"]);
				// Both corrections show negative cash: FK 1 has gross -15, and the return ZW 1
				// (type 14), stored with a positive 10, shows -10.
				Assert.Equal("gotówka (-15.00)", okno.Siatka.dataView[0]["w_Platnosc"]);
				Assert.Equal("gotówka (-10.00)", okno.Siatka.dataView[6]["w_Platnosc"]);
				Assert.Equal("kredyt (1.00)  przelew (100.00)  kredyt kupiecki (2.00)", okno.Siatka.dataView[5]["w_Platnosc"]);

				// Cash 32 = 50 (FS 1) + 7 (FS 2) - 15 (FK 1) - 10 (ZW 1); card 55 = 20 + 30 + 5;
				// overall 190 = 32 + 55 + 1 + 100 + 2.
				Assert.Equal("32,00", okno.Pole<Label>("lGotowka").Text);
				Assert.Equal("55,00", okno.Pole<Label>("lKarta").Text);
				Assert.Equal("1,00", okno.Pole<Label>("lKredyt").Text);
				Assert.Equal("100,00", okno.Pole<Label>("lPrzelew").Text);
				Assert.Equal("2,00", okno.Pole<Label>("lKredytKupiecki").Text);
				Assert.Equal("190,00", okno.Pole<Label>("lRazem").Text);
				// Kolejność operatorów to kolejność wierszy z bazy (zapytanie nie ma ORDER BY)
				Assert.Equal(new[] { "PolCard (25,00)", "eCard (30,00)" }, okno.Pole<Label>("lKartyInfo").Text.Split(';').OrderBy(t => t, StringComparer.Ordinal));
				Assert.True(okno.Pole<Panel>("panelRazem").Visible);

				string dzis = DateTime.Today.ToString("dd-MM-yyyy");
				Assert.Equal("Dokumenty wystawione w okresie od " + dzis + " do " + dzis, okno.Pole<ToolStripStatusLabel>("lOkres").Text);
				Assert.Equal(7, okno.Siatka.TableStyles[0].GridColumnStyles.Count);
			}
		}

		/// <summary>
		/// Wybór typu dokumentu i magazynu wczytuje tylko te dokumenty; bez wierszy sumy znikają
		/// </summary>
		[Fact]
		public void TypIMagazynZawezajaListe()
		{
			Baza.Wyczysc();
			Baza.Dokument(1, "FS 1", DateTime.Today, gotowka: 10, typ: 6);
			Baza.Dokument(2, "PA 1", DateTime.Today, gotowka: 20, magazyn: 2);
			Baza.Dokument(3, "RA 1", DateTime.Today, gotowka: 30, typ: 4);

			using (Okno okno = new Okno())
			{
				okno.Wybierz("tcmbTyp", 1);
				Assert.Equal(new[] { "FS 1" }, okno.Numery);
				okno.Wybierz("tcmbTyp", 2);
				Assert.Equal(new[] { "PA 1" }, okno.Numery);
				okno.Wybierz("tcmbTyp", 0);
				// Warehouse index 1 drops PA 1 from warehouse 2, which leaves a total of 40 = 10 +
				// 30.
				okno.Wybierz("tcmbMagazyny", 1);
				Assert.Equal(new[] { "FS 1", "RA 1" }, okno.Numery);
				Assert.Equal("40,00", okno.Pole<Label>("lRazem").Text);

				// Type index 2 combined with warehouse 1 matches nothing, and with no rows the
				// totals panel is hidden.
				okno.Wybierz("tcmbTyp", 2);
				Assert.Empty(okno.Numery);
				Assert.False(okno.Pole<Panel>("panelRazem").Visible);
			}
		}

		/// <summary>
		/// Sortowanie z menu, kierunek i kliknięcie w nagłówek kolumny; zaznaczenia menu nadążają
		/// </summary>
		[Fact]
		public void SortowanieZMenuINaglowkaKolumny()
		{
			Baza.Wyczysc();
			Baza.Dokument(1, "PA 1", DateTime.Today, gotowka: 30);
			Baza.Dokument(2, "PA 2", DateTime.Today, gotowka: 10);
			Baza.Dokument(3, "PA 3", DateTime.Today, gotowka: 20);

			using (Okno okno = new Okno())
			{
				ToolStripMenuItem numer = okno.Pole<ToolStripMenuItem>("mnNumer");
				ToolStripMenuItem wartosc = okno.Pole<ToolStripMenuItem>("mnWartBrutto");
				ToolStripMenuItem malejaco = okno.Pole<ToolStripMenuItem>("mnMalejaco");

				// Sorting by gross gives 10, 20, 30 and moves the check mark from the number item
				// to the gross item.
				okno.Wywolaj("SortList", wartosc, EventArgs.Empty);
				Assert.Equal(new[] { "PA 2", "PA 3", "PA 1" }, okno.Numery);
				Assert.True(wartosc.Checked);
				Assert.False(numer.Checked);

				okno.Wywolaj("SortList", malejaco, EventArgs.Empty);
				Assert.Equal(new[] { "PA 1", "PA 3", "PA 2" }, okno.Numery);
				Assert.True(malejaco.Checked);
				Assert.False(okno.Pole<ToolStripMenuItem>("mnRosnaco").Checked);

				// Kliknięcie w nagłówek "Numer" sortuje rosnąco, drugie odwraca kierunek
				Rectangle komorka = okno.Siatka.GetCellBounds(0, 1);
				// The point lies five pixels above the first row's cell in column 1, inside the
				// header. OnMouseDown is protected, so it is called through reflection to act as a
				// header click.
				MouseEventArgs klik = new MouseEventArgs(MouseButtons.Left, 1, komorka.Left + 5, komorka.Top - 5, 0);
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(okno.Siatka, new object[] { klik });
				// Clicking a new column sorts it ascending; a second click on the same column
				// switches to descending.
				Assert.Equal(new[] { "PA 1", "PA 2", "PA 3" }, okno.Numery);
				Assert.True(numer.Checked);
				Assert.False(wartosc.Checked);
				Assert.True(okno.Pole<ToolStripMenuItem>("mnRosnaco").Checked);
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(okno.Siatka, new object[] { klik });
				Assert.Equal(new[] { "PA 3", "PA 2", "PA 1" }, okno.Numery);
				Assert.True(malejaco.Checked);
			}
		}

		/// <summary>
		/// Kopia do schowka: nagłówki kolumn i wiersze rozdzielone tabulatorem, bez w_Id i w_Nr
		/// </summary>
		[Fact]
		public void KopiujDoSchowka()
		{
			Baza.Wyczysc();
			Baza.Dokument(1, "PA 1", new DateTime(2026, 3, 5), gotowka: 30);

			using (Okno okno = new Okno())
			{
				// The document has a fixed date, so period index 9 (no date limit) is needed to
				// list it.
				okno.Wybierz("tcmbOkres", 9);
				okno.Kliknij("MnKopiujClick");

				// Each line ends with CRLF, so splitting leaves one empty string after the last
				// row.
				string[] linie = Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.None);
				// Columns with captions are copied under those captions and the rest under their
				// raw names. Amounts use commas and dates are dd-MM-yyyy.
				Assert.Equal("Numer\tData\tKontrahent\tWartość brutto\tForma płatności\tObsługa płatności\tw_Gotowka\tw_Karta\tw_Kredyt\tw_Przelew\tw_KredytKupiecki\tw_Razem\tw_ObslugaKarty", linie[0]);
				Assert.Equal("PA 1\t05-03-2026\tJan Kowalski\t30,00\tgotówka (30.00)\t\t30,00\t0,00\t0,00\t0,00\t0,00\t30,00\t", linie[1]);
				Assert.Equal(new[] { "" }, linie.Skip(2));
			}
		}

		/// <summary>
		/// Zakończ zamyka okno, a zamknięcie zapisuje położenie okna i szerokości kolumn,
		/// które FormatujSiatke wczytuje przy następnym otwarciu
		/// </summary>
		[Fact]
		public void ZakonczZapisujeUstawieniaOkna()
		{
			Baza.Wyczysc();
			// The key is removed so the values read below come only from this run; false keeps the
			// call from throwing when the key is absent.
			Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\FENVEREN\SprzedazWgFormPlatnosci", false);

			using (Okno okno = new Okno())
			{
				okno.Form.SetBounds(30, 40, 900, 500);
				okno.Siatka.RowHeight = 21;
				okno.Siatka.TableStyles[0].GridColumnStyles["w_Kontrahent"].Width = 250;
				okno.Kliknij("MnZakonczClick");
				Assert.True(okno.Form.IsDisposed);
			}

			// State 0 is the normal window state. It is stored next to position, size, row height
			// and the width kept under the column's name.
			RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\FENVEREN\SprzedazWgFormPlatnosci\Lista");
			Assert.Equal(new object[] { 0, 30, 40, 900, 500, 21, 250 },
				new[] { "State", "X", "Y", "Width", "Height", "RowHeight", "w_Kontrahent" }.Select(n => rk.GetValue(n)));

			// A second window reads the same key and gets the saved width and row height back.
			using (Okno okno = new Okno())
			{
				Assert.Equal(250, okno.Siatka.TableStyles[0].GridColumnStyles["w_Kontrahent"].Width);
				Assert.Equal(21, okno.Siatka.RowHeight);
			}
		}
	}
}
