/*
 * Checks how the period list and the filter dialog narrow the documents and the totals. Documents
 * are dated relative to today or to fixed days. Each dialog is answered by arming Dialog.Odpowiedz
 * before the selection or click that opens it, since the modal call blocks until the timer closes
 * it.
 */
using System;
using System.Windows.Forms;
using SprzedazWgFormPlatnosci;
using Xunit;

namespace Testy
{
	public class OkresFiltrTest
	{
		/// <summary>
		/// Okres z listy, dowolny miesiąc przez frmOkres, anulowanie i okres nieokreślony
		/// </summary>
		[Fact]
		public void OkresWybieraDokumentyZDat()
		{
			Baza.Wyczysc();
			Baza.Dokument(1, "PA 1", DateTime.Today, gotowka: 1);
			Baza.Dokument(2, "PA 2", DateTime.Today.AddDays(-7), gotowka: 2);
			Baza.Dokument(3, "PA 3", DateTime.Today.AddDays(-8), gotowka: 3);
			Baza.Dokument(4, "PA 4", new DateTime(2025, 2, 28), gotowka: 4);
			Baza.Dokument(5, "PA 5", new DateTime(2025, 3, 1), gotowka: 5);
			// DayOfWeek counts Sunday as 0, so this is the Sunday that starts the current week; PA
			// 6 falls on the next Sunday, just outside it.
			DateTime niedziela = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);
			Baza.Dokument(6, "PA 6", niedziela.AddDays(7), gotowka: 6);

			using (Okno okno = new Okno())
			{
				ToolStripStatusLabel opis = okno.Pole<ToolStripStatusLabel>("lOkres");

				// Index 1 is the current Sunday-to-Saturday week, which holds only PA 1; PA 2,
				// seven days back, is always in the previous week.
				okno.Wybierz("tcmbOkres", 1);
				Assert.Equal(new[] { "PA 1" }, okno.Numery);
				Assert.Equal("Dokumenty wystawione w okresie od " + niedziela.ToString("dd-MM-yyyy") + " do " + niedziela.AddDays(6).ToString("dd-MM-yyyy"), opis.Text);

				// Index 5 covers today and the seven days before, so PA 2 (today - 7) is in and PA
				// 3 (today - 8) is out.
				okno.Wybierz("tcmbOkres", 5);
				Assert.Equal(new[] { "PA 1", "PA 2" }, okno.Numery);
				Assert.Equal("Dokumenty wystawione w okresie od " + DateTime.Today.AddDays(-7).ToString("dd-MM-yyyy") + " do " + DateTime.Today.ToString("dd-MM-yyyy"), opis.Text);

				// A day picked in the month dialog yields that whole month, so the document on its
				// last day is listed and the one on the next month's first day is not.
				Dialog.Odpowiedz<frmOkres>(f => ((DateTimePicker)f.Controls["dtpOd"]).Value = new DateTime(2025, 2, 10));
				okno.Wybierz("tcmbOkres", 7);
				Assert.Equal(new[] { "PA 4" }, okno.Numery);
				Assert.Equal("Dokumenty wystawione w okresie od 01-02-2025 do 28-02-2025", opis.Text);

				// Cancelling the dialog for index 8 puts the selection back on index 7 and leaves
				// the list as it was.
				Dialog.Odpowiedz<frmOkres>(null, DialogResult.Cancel);
				okno.Wybierz("tcmbOkres", 8);
				Assert.Equal(7, okno.Pole<ToolStripComboBox>("tcmbOkres").SelectedIndex);
				Assert.Equal(new[] { "PA 4" }, okno.Numery);

				// Index 9 drops the date limit and clears the period description.
				okno.Wybierz("tcmbOkres", 9);
				Assert.Equal(new[] { "PA 1", "PA 2", "PA 3", "PA 4", "PA 5", "PA 6" }, okno.Numery);
				Assert.Equal("", opis.Text);
			}
		}

		/// <summary>
		/// Filtr stosuje każde kryterium, a sumy idą za nim; Anuluj i "Usuń filtr" go zdejmują;
		/// wartość brutto, która nie jest liczbą, jest pomijana
		/// </summary>
		[Fact]
		public void FiltrZawezaListeISumy()
		{
			Baza.Wyczysc();
			Baza.Sql("INSERT INTO adr__Ewid VALUES (10, 1, 'PolCard', NULL), (11, 1, 'eCard', NULL)");
			Baza.Sql("INSERT INTO sl_FormaPlatnosci VALUES (1, 10, NULL), (2, 11, NULL)");
			DateTime dzien = new DateTime(2026, 1, 12);
			Baza.Dokument(1, "FS 1", dzien, karta: 20, kartaId: 1);
			Baza.Dokument(2, "FS 2", dzien.AddDays(-2), karta: 20, kartaId: 1);
			Baza.Dokument(3, "FS 3", dzien, karta: 20, kartaId: 1);
			Baza.Dokument(4, "FS 4", dzien, karta: 20, kartaId: 1, platnik: 2);
			Baza.Dokument(5, "FS 5", dzien, karta: 200, kartaId: 1);
			Baza.Dokument(6, "FS 6", dzien, karta: 20, kartaId: 2);
			Baza.Dokument(7, "FS 7", dzien.AddDays(8), karta: 20, kartaId: 1);
			Baza.Dokument(8, "FS 8", dzien, gotowka: 20);
			Baza.Dokument(9, "FS 9", dzien, karta: 20, kartaId: 1);
			string[] wszystkie = { "FS 1", "FS 2", "FS 3", "FS 4", "FS 5", "FS 6", "FS 7", "FS 8", "FS 9" };

			using (Okno okno = new Okno())
			{
				// The documents are dated on fixed days, so the unlimited period is chosen first.
				okno.Wybierz("tcmbOkres", 9);

				// Each document but FS 3 fails exactly one criterion. FS 1 and FS 9 fall outside
				// the number range, whose upper bound has spaces, and FS 2 and FS 7 outside the
				// dates. FS 4 has the other contractor, FS 5 exceeds 100, FS 8 is cash and FS 6
				// uses the other operator.
				Dialog.Odpowiedz<frmFilter>(f =>
				{
					f.Controls["txtNumerOd"].Text = "2";
					f.Controls["txtNumerDo"].Text = " 8 ";
					((DateTimePicker)f.Controls["dtpDataOd"]).Value = dzien.AddDays(-1);
					((DateTimePicker)f.Controls["dtpDataOd"]).Checked = true;
					((DateTimePicker)f.Controls["dtpDataDo"]).Value = dzien.AddDays(3);
					((DateTimePicker)f.Controls["dtpDataDo"]).Checked = true;
					f.Controls["txtKontrahent"].Text = "kowal";
					((ComboBox)f.Controls["cmbWartBrutto"]).SelectedItem = "<";
					f.Controls["txtWartBrutto"].Text = "100";
					f.Controls["txtPlatnosc"].Text = "karta";
					f.Controls["txtObslugaPlatnosci"].Text = "Pol";
				});
				okno.Kliknij("MnFilterClick");
				Assert.Equal(new[] { "FS 3" }, okno.Numery);
				Assert.Equal("20,00", okno.Pole<Label>("lRazem").Text);
				Assert.Equal("PolCard (20,00)", okno.Pole<Label>("lKartyInfo").Text);

				// Cancel removes the filter, and the card total returns to 340 = seven documents
				// of 20 plus 200 on FS 5.
				Dialog.Odpowiedz<frmFilter>(null, DialogResult.Cancel);
				okno.Kliknij("MnFilterClick");
				Assert.Equal(wszystkie, okno.Numery);
				Assert.Equal("340,00", okno.Pole<Label>("lKarta").Text);

				// A non-numeric gross value skips that criterion, so only the contractor's name
				// narrows the list to FS 4.
				Dialog.Odpowiedz<frmFilter>(f => { f.Controls["txtWartBrutto"].Text = "sto"; f.Controls["txtKontrahent"].Text = "Nowak"; });
				okno.Kliknij("MnFilterClick");
				Assert.Equal(new[] { "FS 4" }, okno.Numery);

				okno.Kliknij("MnDeleteFilterClick");
				Assert.Equal(wszystkie, okno.Numery);

				// Po filtrze bez wierszy siatka znów pokazuje wszystkie (Usuń filtr i Anuluj)
				Dialog.Odpowiedz<frmFilter>(f => f.Controls["txtKontrahent"].Text = "nikt taki");
				okno.Kliknij("MnFilterClick");
				Assert.Equal(0, okno.Siatka.VisibleRowCount);
				okno.Kliknij("MnDeleteFilterClick");
				Assert.Equal(9, okno.Siatka.VisibleRowCount);

				Dialog.Odpowiedz<frmFilter>(f => f.Controls["txtKontrahent"].Text = "nikt taki");
				okno.Kliknij("MnFilterClick");
				Dialog.Odpowiedz<frmFilter>(null, DialogResult.Cancel);
				okno.Kliknij("MnFilterClick");
				Assert.Equal(9, okno.Siatka.VisibleRowCount);
			}
		}
	}
}
