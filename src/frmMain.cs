/*
 * Shows sales documents read over OLE DB in a grid, with totals per payment method, narrowed by
 * document type, period and warehouse. The constructor builds the connection. FrmMainLoad opens
 * it, checks the tax number, reads the user id and the warehouses, then runs the shared cycle:
 * PobierzDane fetches rows through GetDataView, Filtruj applies the dialog conditions and calls
 * SetRazem for the totals, and SortList re-sorts. Each combo handler repeats that cycle, guarded
 * by the m_bLoadForm and m_bProcessing flags. Window bounds, column widths and row height share
 * one current-user registry subkey, and copy and print work from the filtered, sorted view.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ADODB;
using System.Data.OleDb;
using Sirius;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;


namespace SprzedazWgFormPlatnosci
{
	/// <summary>
	/// Description of frmMain.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		#region Deklaracje
		
		/// <summary>
		/// Designer component container that Dispose releases; InitializeComponent here never
		/// assigns it, so it can stay null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Klucz sekcji rejestru do zapisywania ustawien okna
		/// </summary>
		const string AppRegistryKey = @"SOFTWARE\FENVEREN\SprzedazWgFormPlatnosci";

		/// <summary>
		/// połączenie ze źródłem danych
		/// </summary>
		private OleDbConnection _connection =null;
		/// <summary>
		/// Okno dialogowe z ustawianiem filtra(ów)
		/// </summary>
		private frmFilter m_Filter = null;
		/// <summary>
		/// Stała informująca o ładowaniu okna. W tym czasie nie można nic robić na oknie (pobieranie danych)
		/// </summary>
		private bool m_bLoadForm = false;
		/// <summary>
		/// Zmianna informująca o tym, czy ustawienie daty odbywało się przez combo z okresami, czyli
		/// jeżeli "nieokreślony" to nie ustawiaj dat oraz nie filtruj danych.
		/// </summary>
		private bool m_bNotSetDate = false;
		/// <summary>
		/// stała informująca o tym, czy trwa przetwarzanie
		/// </summary>
		private bool m_bProcessing = false;
		/// <summary>
		/// Zmienna informująca o tym, czy wystąpił błąd podczas ładowania okna, czyli
		/// okno należy zamknąć zaraz po załadowaniu.
		/// </summary>
		private bool m_bLoadError = false;
		/// <summary>
		/// Data początkowa wyświetlanych danych
		/// </summary>
		private DateTime m_dtDateFrom = DateTime.Today;
		/// <summary>
		/// Data końcowa wyświetlanych danych
		/// </summary>
		private DateTime m_dtDateTo = DateTime.Today;
		/// <summary>
		/// Indeks ostatniego wybranago okresu. Używane aby ustawić to co było, np. przy anulowaniu w okresie "dowolny okres".
		/// </summary>
		private int m_iLastSelected = 0;
		/// <summary>
		/// idetyfikator personelu
		/// </summary>
		private string m_strPersonelIdentyfikator = string.Empty;
		/// <summary>
		/// Identyfikator personela
		/// </summary>
		private int m_nPersonelId = 0;
		private System.Windows.Forms.Label lLinia;
		private System.Windows.Forms.Label lOpis2;
		private System.Windows.Forms.Label lOpis3;
		private System.Windows.Forms.Label lOpis4;
		private System.Windows.Forms.Label lOpis5;
		private System.Windows.Forms.Label lKarta;
		private System.Windows.Forms.Label lKredyt;
		private System.Windows.Forms.Label lPrzelew;
		private System.Windows.Forms.Label lKredytKupiecki;
		private System.Windows.Forms.Label lRazem;
		private System.Windows.Forms.Label lOpis1;
		private System.Windows.Forms.ToolStripComboBox tcmbMagazyny;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripMenuItem mnObslugaPlatnosci;
		private System.Windows.Forms.ToolStripMenuItem mnPlatnosc;
		private System.Windows.Forms.Label lGotowka;
		private System.Windows.Forms.Panel panelRazem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tcmdPrint;
		private System.Windows.Forms.PrintDialog myPrintDialog;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem mnPrint;
		private System.Windows.Forms.ToolStripMenuItem mnNumer;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem mnKopiuj;
		private System.Windows.Forms.ToolStripStatusLabel lOkres;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnWartBrutto;
		private System.Windows.Forms.ToolStripButton tbDeleteFilter;
		private System.Windows.Forms.ToolStripButton tbFilter;
		private System.Windows.Forms.ToolStripMenuItem mnDeleteFilter;
		private System.Windows.Forms.ToolStripMenuItem mnFilter;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private Sirius.GridView myResultGrid;
		private System.Windows.Forms.Label lWait;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripComboBox tcmbOkres;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripMenuItem mnZestawienie;
		private System.Windows.Forms.ToolStripMenuItem mnWidok;
		private System.Windows.Forms.ToolStripMenuItem mnZakoncz;
		private System.Windows.Forms.ToolStripMenuItem mnUporzadkuj;
		private System.Windows.Forms.ToolStripMenuItem mnData;
		private System.Windows.Forms.ToolStripMenuItem mnRosnaco;
		private System.Windows.Forms.ToolStripMenuItem mnMalejaco;
		private System.Windows.Forms.ToolStripMenuItem mnKontrahent;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStrip myToolStrip;
		private System.Windows.Forms.MenuStrip myMainMenu;
		private System.Windows.Forms.Label lKartyInfo;
		private System.Windows.Forms.ToolStripComboBox tcmbTyp;
		private System.Windows.Forms.ToolStripLabel toolStripLabel3;

		#endregion

		#region Windows Forms Designer generated code

		/// <summary>
		/// Zwolnienie zasobów
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The disposing flag is false on the finalizer path, when managed members must not be
			// touched; the null check covers a form whose container was never created.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the menus, toolbar, grid, totals panel and status bar and wires their events.
		/// Every Uporządkuj item and both direction items share SortList, and the print menu item
		/// and toolbar button share MnPrintClick. Layout is suspended while items are added and
		/// resumed at the end so docking is arranged once. The grid, docked Fill, is added before
		/// the bottom panel, status bar and top strips so that it gets the space they leave.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.myMainMenu = new System.Windows.Forms.MenuStrip();
			this.mnZestawienie = new System.Windows.Forms.ToolStripMenuItem();
			this.mnKopiuj = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnZakoncz = new System.Windows.Forms.ToolStripMenuItem();
			this.mnWidok = new System.Windows.Forms.ToolStripMenuItem();
			this.mnUporzadkuj = new System.Windows.Forms.ToolStripMenuItem();
			this.mnNumer = new System.Windows.Forms.ToolStripMenuItem();
			this.mnData = new System.Windows.Forms.ToolStripMenuItem();
			this.mnKontrahent = new System.Windows.Forms.ToolStripMenuItem();
			this.mnWartBrutto = new System.Windows.Forms.ToolStripMenuItem();
			this.mnPlatnosc = new System.Windows.Forms.ToolStripMenuItem();
			this.mnObslugaPlatnosci = new System.Windows.Forms.ToolStripMenuItem();
			this.mnRosnaco = new System.Windows.Forms.ToolStripMenuItem();
			this.mnMalejaco = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.mnDeleteFilter = new System.Windows.Forms.ToolStripMenuItem();
			this.myToolStrip = new System.Windows.Forms.ToolStrip();
			this.tcmdPrint = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.tcmbTyp = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.tcmbOkres = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.tcmbMagazyny = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tbFilter = new System.Windows.Forms.ToolStripButton();
			this.tbDeleteFilter = new System.Windows.Forms.ToolStripButton();
			this.lWait = new System.Windows.Forms.Label();
			this.myResultGrid = new Sirius.GridView();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lOkres = new System.Windows.Forms.ToolStripStatusLabel();
			this.myPrintDialog = new System.Windows.Forms.PrintDialog();
			this.panelRazem = new System.Windows.Forms.Panel();
			this.lKartyInfo = new System.Windows.Forms.Label();
			this.lLinia = new System.Windows.Forms.Label();
			this.lRazem = new System.Windows.Forms.Label();
			this.lKredytKupiecki = new System.Windows.Forms.Label();
			this.lPrzelew = new System.Windows.Forms.Label();
			this.lKredyt = new System.Windows.Forms.Label();
			this.lKarta = new System.Windows.Forms.Label();
			this.lOpis5 = new System.Windows.Forms.Label();
			this.lOpis4 = new System.Windows.Forms.Label();
			this.lOpis3 = new System.Windows.Forms.Label();
			this.lOpis2 = new System.Windows.Forms.Label();
			this.lOpis1 = new System.Windows.Forms.Label();
			this.lGotowka = new System.Windows.Forms.Label();
			this.myMainMenu.SuspendLayout();
			this.myToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.panelRazem.SuspendLayout();
			this.SuspendLayout();
			// 
			// myMainMenu
			// 
			this.myMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnZestawienie,
									this.mnWidok});
			this.myMainMenu.Location = new System.Drawing.Point(0, 0);
			this.myMainMenu.Name = "myMainMenu";
			this.myMainMenu.Size = new System.Drawing.Size(1013, 24);
			this.myMainMenu.TabIndex = 0;
			this.myMainMenu.Text = "menuStrip1";
			// 
			// mnZestawienie
			// 
			this.mnZestawienie.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnKopiuj,
									this.toolStripMenuItem3,
									this.mnPrint,
									this.toolStripMenuItem4,
									this.mnZakoncz});
			this.mnZestawienie.Name = "mnZestawienie";
			this.mnZestawienie.Size = new System.Drawing.Size(81, 20);
			this.mnZestawienie.Text = "&Zestawienie";
			// 
			// mnKopiuj
			// 
			this.mnKopiuj.Image = ((System.Drawing.Image)(resources.GetObject("mnKopiuj.Image")));
			this.mnKopiuj.Name = "mnKopiuj";
			this.mnKopiuj.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.mnKopiuj.Size = new System.Drawing.Size(216, 22);
			this.mnKopiuj.Text = "&Kopiuj do schowka";
			this.mnKopiuj.Click += new System.EventHandler(this.MnKopiujClick);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(213, 6);
			// 
			// mnPrint
			// 
			this.mnPrint.Image = ((System.Drawing.Image)(resources.GetObject("mnPrint.Image")));
			this.mnPrint.Name = "mnPrint";
			this.mnPrint.Size = new System.Drawing.Size(216, 22);
			this.mnPrint.Text = "D&rukuj...";
			this.mnPrint.Click += new System.EventHandler(this.MnPrintClick);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(213, 6);
			// 
			// mnZakoncz
			// 
			this.mnZakoncz.Image = ((System.Drawing.Image)(resources.GetObject("mnZakoncz.Image")));
			this.mnZakoncz.Name = "mnZakoncz";
			this.mnZakoncz.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
			this.mnZakoncz.Size = new System.Drawing.Size(216, 22);
			this.mnZakoncz.Text = "&Zakończ";
			this.mnZakoncz.Click += new System.EventHandler(this.MnZakonczClick);
			// 
			// mnWidok
			// 
			this.mnWidok.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnUporzadkuj,
									this.mnRosnaco,
									this.mnMalejaco,
									this.toolStripMenuItem2,
									this.mnFilter,
									this.mnDeleteFilter});
			this.mnWidok.Name = "mnWidok";
			this.mnWidok.Size = new System.Drawing.Size(53, 20);
			this.mnWidok.Text = "&Widok";
			// 
			// mnUporzadkuj
			// 
			this.mnUporzadkuj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.mnNumer,
									this.mnData,
									this.mnKontrahent,
									this.mnWartBrutto,
									this.mnPlatnosc,
									this.mnObslugaPlatnosci});
			this.mnUporzadkuj.Name = "mnUporzadkuj";
			this.mnUporzadkuj.Size = new System.Drawing.Size(153, 22);
			this.mnUporzadkuj.Text = "&Uporządkuj wg";
			// 
			// mnNumer
			// 
			this.mnNumer.Checked = true;
			this.mnNumer.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnNumer.Name = "mnNumer";
			this.mnNumer.Size = new System.Drawing.Size(178, 22);
			this.mnNumer.Text = "&1 Numer";
			this.mnNumer.Click += new System.EventHandler(this.SortList);
			// 
			// mnData
			// 
			this.mnData.Name = "mnData";
			this.mnData.Size = new System.Drawing.Size(178, 22);
			this.mnData.Text = "&2 Data";
			this.mnData.Click += new System.EventHandler(this.SortList);
			// 
			// mnKontrahent
			// 
			this.mnKontrahent.Name = "mnKontrahent";
			this.mnKontrahent.Size = new System.Drawing.Size(178, 22);
			this.mnKontrahent.Text = "&3 Kontrahent";
			this.mnKontrahent.Click += new System.EventHandler(this.SortList);
			// 
			// mnWartBrutto
			// 
			this.mnWartBrutto.Name = "mnWartBrutto";
			this.mnWartBrutto.Size = new System.Drawing.Size(178, 22);
			this.mnWartBrutto.Text = "&4 Wartość brutto";
			this.mnWartBrutto.Click += new System.EventHandler(this.SortList);
			// 
			// mnPlatnosc
			// 
			this.mnPlatnosc.Name = "mnPlatnosc";
			this.mnPlatnosc.Size = new System.Drawing.Size(178, 22);
			this.mnPlatnosc.Text = "&5 Forma płatności";
			this.mnPlatnosc.Click += new System.EventHandler(this.SortList);
			// 
			// mnObslugaPlatnosci
			// 
			this.mnObslugaPlatnosci.Name = "mnObslugaPlatnosci";
			this.mnObslugaPlatnosci.Size = new System.Drawing.Size(178, 22);
			this.mnObslugaPlatnosci.Text = "&6 Obsługa płatności";
			this.mnObslugaPlatnosci.Click += new System.EventHandler(this.SortList);
			// 
			// mnRosnaco
			// 
			this.mnRosnaco.Checked = true;
			this.mnRosnaco.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnRosnaco.Image = ((System.Drawing.Image)(resources.GetObject("mnRosnaco.Image")));
			this.mnRosnaco.Name = "mnRosnaco";
			this.mnRosnaco.Size = new System.Drawing.Size(153, 22);
			this.mnRosnaco.Text = "&Rosnąco";
			this.mnRosnaco.Click += new System.EventHandler(this.SortList);
			// 
			// mnMalejaco
			// 
			this.mnMalejaco.Image = ((System.Drawing.Image)(resources.GetObject("mnMalejaco.Image")));
			this.mnMalejaco.Name = "mnMalejaco";
			this.mnMalejaco.Size = new System.Drawing.Size(153, 22);
			this.mnMalejaco.Text = "&Malejąco";
			this.mnMalejaco.Click += new System.EventHandler(this.SortList);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(150, 6);
			// 
			// mnFilter
			// 
			this.mnFilter.Image = ((System.Drawing.Image)(resources.GetObject("mnFilter.Image")));
			this.mnFilter.Name = "mnFilter";
			this.mnFilter.Size = new System.Drawing.Size(153, 22);
			this.mnFilter.Text = "&Filtruj...";
			this.mnFilter.Click += new System.EventHandler(this.MnFilterClick);
			// 
			// mnDeleteFilter
			// 
			this.mnDeleteFilter.Checked = true;
			this.mnDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnDeleteFilter.Image = ((System.Drawing.Image)(resources.GetObject("mnDeleteFilter.Image")));
			this.mnDeleteFilter.Name = "mnDeleteFilter";
			this.mnDeleteFilter.Size = new System.Drawing.Size(153, 22);
			this.mnDeleteFilter.Text = "Usuń filtr";
			this.mnDeleteFilter.Click += new System.EventHandler(this.MnDeleteFilterClick);
			// 
			// myToolStrip
			// 
			this.myToolStrip.CanOverflow = false;
			this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.myToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.tcmdPrint,
									this.toolStripSeparator1,
									this.toolStripLabel1,
									this.tcmbTyp,
									this.toolStripLabel3,
									this.tcmbOkres,
									this.toolStripLabel2,
									this.tcmbMagazyny,
									this.toolStripSeparator3,
									this.tbFilter,
									this.tbDeleteFilter});
			this.myToolStrip.Location = new System.Drawing.Point(0, 24);
			this.myToolStrip.Name = "myToolStrip";
			this.myToolStrip.Size = new System.Drawing.Size(1013, 39);
			this.myToolStrip.TabIndex = 1;
			// 
			// tcmdPrint
			// 
			this.tcmdPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tcmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("tcmdPrint.Image")));
			this.tcmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tcmdPrint.Name = "tcmdPrint";
			this.tcmdPrint.Size = new System.Drawing.Size(36, 36);
			this.tcmdPrint.ToolTipText = "Drukowanie listy pozycji";
			this.tcmdPrint.Click += new System.EventHandler(this.MnPrintClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(99, 36);
			this.toolStripLabel1.Text = "Dokumenty typu:";
			// 
			// tcmbTyp
			// 
			this.tcmbTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcmbTyp.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.tcmbTyp.Items.AddRange(new object[] {
									">> wszystkie <<",
									"faktury i korekty",
									"paragony i zwroty",
									"rachunki"});
			this.tcmbTyp.Name = "tcmbTyp";
			this.tcmbTyp.Size = new System.Drawing.Size(121, 39);
			this.tcmbTyp.ToolTipText = "Wybierz typ dokumentu";
			this.tcmbTyp.SelectedIndexChanged += new System.EventHandler(this.TcmbTypSelectedIndexChanged);
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(50, 36);
			this.toolStripLabel3.Text = "z okresu";
			// 
			// tcmbOkres
			// 
			this.tcmbOkres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcmbOkres.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.tcmbOkres.Items.AddRange(new object[] {
									"bieżący dzień",
									"bieżący tydzień",
									"bieżący miesiąc",
									"bieżący kwartał",
									"bieżący rok",
									"ostatnie 7 dni",
									"ostatnie 30 dni",
									"dowolny miesiąc",
									"dowolny okres",
									"(nieokreślony)"});
			this.tcmbOkres.Name = "tcmbOkres";
			this.tcmbOkres.Size = new System.Drawing.Size(121, 39);
			this.tcmbOkres.ToolTipText = "Wybierz okres";
			this.tcmbOkres.SelectedIndexChanged += new System.EventHandler(this.TcmbOkresSelectedIndexChanged);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(73, 36);
			this.toolStripLabel2.Text = "z magazynu:";
			// 
			// tcmbMagazyny
			// 
			this.tcmbMagazyny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tcmbMagazyny.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.tcmbMagazyny.Name = "tcmbMagazyny";
			this.tcmbMagazyny.Size = new System.Drawing.Size(200, 39);
			this.tcmbMagazyny.ToolTipText = "Wybierz magazyn";
			this.tcmbMagazyny.SelectedIndexChanged += new System.EventHandler(this.TcmbMagazynySelectedIndexChanged);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
			this.toolStripSeparator3.Visible = false;
			// 
			// tbFilter
			// 
			this.tbFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbFilter.Image")));
			this.tbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbFilter.Name = "tbFilter";
			this.tbFilter.Size = new System.Drawing.Size(36, 36);
			this.tbFilter.Text = "toolStripButton2";
			this.tbFilter.ToolTipText = "Włączenie filtrowania";
			this.tbFilter.Click += new System.EventHandler(this.MnFilterClick);
			// 
			// tbDeleteFilter
			// 
			this.tbDeleteFilter.Checked = true;
			this.tbDeleteFilter.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tbDeleteFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbDeleteFilter.Image = ((System.Drawing.Image)(resources.GetObject("tbDeleteFilter.Image")));
			this.tbDeleteFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbDeleteFilter.Name = "tbDeleteFilter";
			this.tbDeleteFilter.Size = new System.Drawing.Size(36, 36);
			this.tbDeleteFilter.Text = "toolStripButton1";
			this.tbDeleteFilter.ToolTipText = "Usunięcie filtrowania";
			this.tbDeleteFilter.Click += new System.EventHandler(this.MnDeleteFilterClick);
			// 
			// lWait
			// 
			this.lWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lWait.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lWait.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lWait.Location = new System.Drawing.Point(229, 147);
			this.lWait.Name = "lWait";
			this.lWait.Size = new System.Drawing.Size(166, 33);
			this.lWait.TabIndex = 0;
			this.lWait.Text = "Proszę czekać ...";
			this.lWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lWait.Visible = false;
			// 
			// myResultGrid
			// 
			this.myResultGrid.AllowSorting = false;
			this.myResultGrid.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
			this.myResultGrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.myResultGrid.BackgroundColor = System.Drawing.SystemColors.Control;
			this.myResultGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.myResultGrid.CaptionVisible = false;
			this.myResultGrid.DataMember = "";
			this.myResultGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myResultGrid.FlatMode = true;
			this.myResultGrid.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.myResultGrid.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
			this.myResultGrid.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
			this.myResultGrid.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.myResultGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.myResultGrid.Location = new System.Drawing.Point(0, 63);
			this.myResultGrid.Name = "myResultGrid";
			this.myResultGrid.ReadOnly = true;
			this.myResultGrid.RowHeadersVisible = false;
			this.myResultGrid.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(180)))), ((int)(((byte)(191)))));
			this.myResultGrid.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.myResultGrid.Size = new System.Drawing.Size(1013, 200);
			this.myResultGrid.TabIndex = 0;
			this.myResultGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
									this.dataGridTableStyle1});
			this.myResultGrid.TabStop = false;
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.AllowSorting = false;
			this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.dataGridTableStyle1.BackColor = System.Drawing.Color.White;
			this.dataGridTableStyle1.DataGrid = this.myResultGrid;
			this.dataGridTableStyle1.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(231)))), ((int)(((byte)(234)))));
			this.dataGridTableStyle1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(194)))));
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.dataGridTableStyle1.ReadOnly = true;
			this.dataGridTableStyle1.RowHeadersVisible = false;
			this.dataGridTableStyle1.RowHeaderWidth = 0;
			this.dataGridTableStyle1.SelectionBackColor = System.Drawing.Color.MediumOrchid;
			this.dataGridTableStyle1.SelectionForeColor = System.Drawing.Color.Yellow;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.lOkres});
			this.statusStrip1.Location = new System.Drawing.Point(0, 374);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1013, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "myStatusStrip";
			// 
			// lOkres
			// 
			this.lOkres.Name = "lOkres";
			this.lOkres.Size = new System.Drawing.Size(0, 17);
			// 
			// myPrintDialog
			// 
			this.myPrintDialog.UseEXDialog = true;
			// 
			// panelRazem
			// 
			this.panelRazem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelRazem.Controls.Add(this.lKartyInfo);
			this.panelRazem.Controls.Add(this.lLinia);
			this.panelRazem.Controls.Add(this.lRazem);
			this.panelRazem.Controls.Add(this.lKredytKupiecki);
			this.panelRazem.Controls.Add(this.lPrzelew);
			this.panelRazem.Controls.Add(this.lKredyt);
			this.panelRazem.Controls.Add(this.lKarta);
			this.panelRazem.Controls.Add(this.lOpis5);
			this.panelRazem.Controls.Add(this.lOpis4);
			this.panelRazem.Controls.Add(this.lOpis3);
			this.panelRazem.Controls.Add(this.lOpis2);
			this.panelRazem.Controls.Add(this.lOpis1);
			this.panelRazem.Controls.Add(this.lGotowka);
			this.panelRazem.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelRazem.Location = new System.Drawing.Point(0, 263);
			this.panelRazem.Name = "panelRazem";
			this.panelRazem.Size = new System.Drawing.Size(1013, 111);
			this.panelRazem.TabIndex = 6;
			// 
			// lKartyInfo
			// 
			this.lKartyInfo.AutoSize = true;
			this.lKartyInfo.Location = new System.Drawing.Point(201, 22);
			this.lKartyInfo.Name = "lKartyInfo";
			this.lKartyInfo.Size = new System.Drawing.Size(0, 13);
			this.lKartyInfo.TabIndex = 15;
			// 
			// lLinia
			// 
			this.lLinia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lLinia.Location = new System.Drawing.Point(108, 92);
			this.lLinia.Name = "lLinia";
			this.lLinia.Size = new System.Drawing.Size(87, 1);
			this.lLinia.TabIndex = 14;
			// 
			// lRazem
			// 
			this.lRazem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lRazem.Location = new System.Drawing.Point(108, 95);
			this.lRazem.Name = "lRazem";
			this.lRazem.Size = new System.Drawing.Size(87, 15);
			this.lRazem.TabIndex = 13;
			this.lRazem.Text = "0,00";
			this.lRazem.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lKredytKupiecki
			// 
			this.lKredytKupiecki.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lKredytKupiecki.Location = new System.Drawing.Point(108, 76);
			this.lKredytKupiecki.Name = "lKredytKupiecki";
			this.lKredytKupiecki.Size = new System.Drawing.Size(87, 15);
			this.lKredytKupiecki.TabIndex = 12;
			this.lKredytKupiecki.Text = "0,00";
			this.lKredytKupiecki.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lPrzelew
			// 
			this.lPrzelew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lPrzelew.Location = new System.Drawing.Point(108, 58);
			this.lPrzelew.Name = "lPrzelew";
			this.lPrzelew.Size = new System.Drawing.Size(87, 15);
			this.lPrzelew.TabIndex = 11;
			this.lPrzelew.Text = "0,00";
			this.lPrzelew.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lKredyt
			// 
			this.lKredyt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lKredyt.Location = new System.Drawing.Point(108, 40);
			this.lKredyt.Name = "lKredyt";
			this.lKredyt.Size = new System.Drawing.Size(87, 15);
			this.lKredyt.TabIndex = 10;
			this.lKredyt.Text = "0,00";
			this.lKredyt.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lKarta
			// 
			this.lKarta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lKarta.Location = new System.Drawing.Point(108, 22);
			this.lKarta.Name = "lKarta";
			this.lKarta.Size = new System.Drawing.Size(87, 15);
			this.lKarta.TabIndex = 9;
			this.lKarta.Text = "0,00";
			this.lKarta.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lOpis5
			// 
			this.lOpis5.AutoSize = true;
			this.lOpis5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lOpis5.Location = new System.Drawing.Point(4, 77);
			this.lOpis5.Name = "lOpis5";
			this.lOpis5.Size = new System.Drawing.Size(98, 13);
			this.lOpis5.TabIndex = 8;
			this.lOpis5.Text = "kredyt kupiecki:";
			this.lOpis5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lOpis4
			// 
			this.lOpis4.AutoSize = true;
			this.lOpis4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lOpis4.Location = new System.Drawing.Point(48, 59);
			this.lOpis4.Name = "lOpis4";
			this.lOpis4.Size = new System.Drawing.Size(54, 13);
			this.lOpis4.TabIndex = 7;
			this.lOpis4.Text = "przelew:";
			this.lOpis4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lOpis3
			// 
			this.lOpis3.AutoSize = true;
			this.lOpis3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lOpis3.Location = new System.Drawing.Point(56, 41);
			this.lOpis3.Name = "lOpis3";
			this.lOpis3.Size = new System.Drawing.Size(46, 13);
			this.lOpis3.TabIndex = 6;
			this.lOpis3.Text = "kredyt:";
			this.lOpis3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lOpis2
			// 
			this.lOpis2.AutoSize = true;
			this.lOpis2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lOpis2.Location = new System.Drawing.Point(62, 23);
			this.lOpis2.Name = "lOpis2";
			this.lOpis2.Size = new System.Drawing.Size(40, 13);
			this.lOpis2.TabIndex = 5;
			this.lOpis2.Text = "karta:";
			this.lOpis2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lOpis1
			// 
			this.lOpis1.AutoSize = true;
			this.lOpis1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lOpis1.Location = new System.Drawing.Point(43, 5);
			this.lOpis1.Name = "lOpis1";
			this.lOpis1.Size = new System.Drawing.Size(59, 13);
			this.lOpis1.TabIndex = 4;
			this.lOpis1.Text = "gotówka:";
			this.lOpis1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lGotowka
			// 
			this.lGotowka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lGotowka.Location = new System.Drawing.Point(108, 4);
			this.lGotowka.Name = "lGotowka";
			this.lGotowka.Size = new System.Drawing.Size(87, 15);
			this.lGotowka.TabIndex = 3;
			this.lGotowka.Text = "0,00";
			this.lGotowka.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1013, 396);
			this.Controls.Add(this.lWait);
			this.Controls.Add(this.myResultGrid);
			this.Controls.Add(this.panelRazem);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.myToolStrip);
			this.Controls.Add(this.myMainMenu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.myMainMenu;
			this.MinimumSize = new System.Drawing.Size(800, 360);
			this.Name = "frmMain";
			this.Text = "Sprzedaż według form płatności";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMainFormClosed);
			this.Load += new System.EventHandler(this.FrmMainLoad);
			this.ResizeEnd += new System.EventHandler(this.FrmMainResizeEnd);
			this.myMainMenu.ResumeLayout(false);
			this.myMainMenu.PerformLayout();
			this.myToolStrip.ResumeLayout(false);
			this.myToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.myResultGrid)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.panelRazem.ResumeLayout(false);
			this.panelRazem.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		
		#region Procedury i funkcje

	    /// <summary>
	    /// One viewer lives as long as the form and is loaded with the report definition, data and
	    /// parameters again on each Print call.
	    /// </summary>
	    private fyiReporting.RdlViewer.RdlViewer _rdlViewer = new fyiReporting.RdlViewer.RdlViewer();
		
		/// <summary>
		/// Konstruktor formatki
		/// </summary>
		/// <param name="connection">Obsługa połączenia</param>
		/// <param name="A_strPersonelIdentyfikator">identyfikator personela</param>
		public frmMain(ADODB.Connection connection, string A_strPersonelIdentyfikator)
		{
			// Controls must exist first, because the catch below shows a message box owned by this
			// form.
			InitializeComponent();

			// Any failure here, including an empty connection string whose last-character index
			// throws, only sets m_bLoadError; FrmMainLoad then closes the window before it is
			// used.
			try
			{
                ////tutaj zmienić jezyk - tak jak w symfonii
                string connectionString = connection.ConnectionString;
                // Makes sure the appended keywords start a new key=value pair: "A=1;B=2" becomes
                // "A=1;B=2;" before the timeout and language are added.
                if (!connectionString[connectionString.Length - 1].Equals(';'))
                    connectionString += ";";
				// Reuses the ADODB connection string for OleDb, adding a 100-second connection
				// timeout and Polish as the session language.
				connectionString = connectionString + "Connection Timeout=100;Current Language=Polish;";
				
				// The connection is only created here; FrmMainLoad opens it and FrmMainFormClosed
				// closes and disposes it.
				_connection = new OleDbConnection(connectionString);

				// Used by the user lookup in FrmMainLoad, where a null value is replaced by an
				// empty string.
				m_strPersonelIdentyfikator = A_strPersonelIdentyfikator;

			}
			catch(Exception exc)
			{
				m_bLoadError = true;
				MessageBox.Show(this,exc.Message,"Błąd krytyczny",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}// frmMain


		/// <summary>
		/// Procedura wykonywana podczas ładowania okna
		/// </summary>
		void FrmMainLoad(object sender, EventArgs e)
		{
			// Closing from Load ends the form before it appears when the constructor failed or
			// built no connection.
			if (m_bLoadError || _connection == null)
			{
				this.Close();
				return;
			}

			OleDbCommand comm = null;
			RegistryKey rk = null;
			DateTime dt = DateTime.Today;
			
			// Lowercase hex MD5 digests compared with the digest that MD5 makes from the digits of
			// the tax number read below.
			string[] sTabNIP = { "e11170b8cbd2d74102651cb967fa28e5", "a54153fa98ab91711990d8cd043ba287",
                                 "72a1672e7bddb00ae779a61aa9b6a0c0",
                                 "48f3f3c489243e67dceade33f0002ae5",
                                 "bab9b40b484ead1fd68215ea9081db47", "c2b4cb88651919355bd3fb562b40af88","55946919e6efb2aaf0c056031b0d8f04"
            };
			string strNIP=string.Empty;
			string strPodmiotNIP=string.Empty;
            string strSQL=string.Empty;
            object obj=null;
            int nValue=0;
            
            // Cutoff for the tax number test below: past it, a tax number whose digest is not in
            // sTabNIP stops the window.
            DateTime dDataBlokadyProgramu=new DateTime(2015,9,1);

			try
			{
				this.Cursor=Cursors.WaitCursor;
				// Opened once and shared by every query of the form; a failure jumps to the catch,
				// which reports it and closes the window.
				_connection.Open();

				#region Poprawnosc NIPu

				using (comm=new OleDbCommand("",_connection))
				{
					// ExecuteScalar gives the first column of the first row; strNIP stays empty
					// when that value is DBNull or blank.
					strSQL = "SELECT adr_NIP FROM adr__Ewid";
					strSQL = strSQL + " WHERE (adr_TypAdresu = 8)";
					strSQL = strSQL + " AND (adr_IdObiektu = 1)";

					comm.CommandText=strSQL;
					obj = comm.ExecuteScalar();
					if (!Convert.IsDBNull(obj) && obj.ToString().Length>0)
						strNIP= obj.ToString();

					DateTime dt1 = System.DateTime.Today;
					DateTime dt2 = System.DateTime.Today; 
					// The latest issue date of type 2 documents also feeds the cutoff test, so
					// documents dated after the cutoff trip it even when today is earlier.
					comm.CommandText = "SELECT MAX(dok_DataWyst) FROM dok__Dokument WHERE dok_Typ = 2";
					obj = comm.ExecuteScalar();
					if (!Convert.IsDBNull(obj) && obj.ToString().Length > 0)
						DateTime.TryParse("" + obj, out dt1);

					// dt becomes the later of today and that date; a failed TryParse sets dt1 to
					// DateTime.MinValue, so dt stays today.
					if (DateTime.Compare(dt1, dt) > 0)
						dt = dt1;

					if (DateTime.Compare(dt2, dt) > 0)
						dt = dt2;

				}

				// Keeps only the digits, so separators are dropped before hashing: "12-345 67"
				// becomes "1234567".
				for (int i = 0; i < strNIP.Length; i++)
				{
					if (Char.IsDigit(strNIP, i))
						strPodmiotNIP = strPodmiotNIP + strNIP[i].ToString();
				}

				// An empty digit string is left empty rather than hashed, so it matches none of
				// the 32-character entries in sTabNIP.
				if (strPodmiotNIP.Length>0)
				    strPodmiotNIP = MD5(strPodmiotNIP);
				
				// The window closes only when the digest is missing from sTabNIP and either today
				// or the latest document date is past the cutoff; before that, an unmatched tax
				// number still opens it.
				if (Array.FindIndex(sTabNIP, delegate(string A_strNIP) {return A_strNIP==strPodmiotNIP;}) == -1)
				{
					if (DateTime.Today.CompareTo(dDataBlokadyProgramu) > 0 || dt.CompareTo(dDataBlokadyProgramu) > 0)
					{
						MessageBox.Show(this,"Zestawienie nie jest przeznaczone do pracy z podmiotem o numerze NIP " + strNIP + ".",
										"Niepoprawny numer NIP",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						this.Close();
						return;
					}
				}
				#endregion //Poprawnosc NIPU

				// Set before the data queries so that combo handlers fired in the meantime return
				// without reloading.
				m_bProcessing = true;

				this.Cursor=Cursors.WaitCursor;

				// Refresh paints the wait label at once, because the queries below block the UI
				// thread until they finish.
				lWait.Visible=true;
				this.Refresh();

				using (comm=new OleDbCommand("",_connection))
				{
					// Pobieranie identyfikatora personela

					strSQL = "SELECT uz_Id FROM pd_Uzytkownik";
					// Only users with uz_Status 1 match; the identifier is bound to the positional
					// ? placeholder, because OleDb binds by position and ignores the parameter
					// name.
					strSQL = strSQL + " WHERE (uz_Status = 1)";
					strSQL = strSQL + " AND (uz_Identyfikator = ?)";
					
					comm.CommandText=strSQL;
					comm.Parameters.AddWithValue("@uz_Identyfikator", m_strPersonelIdentyfikator ?? string.Empty);

					obj=comm.ExecuteScalar();
					// m_nPersonelId stays 0 when no user matches or the value does not parse.
					if (obj!=null && !Convert.IsDBNull(obj))
						int.TryParse(obj.ToString(),out m_nPersonelId);

					// Cleared so that the warehouse query, which has no placeholder, is not sent
					// with the leftover parameter.
					comm.Parameters.Clear();
					
					// Pobieranie magazyny

					strSQL = "SELECT mag_Id, (mag_Symbol + ' - ' + mag_Nazwa) AS w_Nazwa FROM sl_Magazyn";
					strSQL = strSQL + " ORDER BY mag_Symbol";
					
					comm.CommandText=strSQL;
					// The reader has to be closed before the next command on the shared connection
					// runs.
					OleDbDataReader myReader=comm.ExecuteReader();

					tcmbMagazyny.Items.Clear();
					// The first entry carries value 0, which PobierzDane reads as no warehouse
					// condition.
					tcmbMagazyny.Items.Add(new ComboItem(">> wszystkie <<",0));
					
					while (myReader.Read()) 
					{
						// Column 1, symbol and name, is the combo text; column 0, mag_Id, becomes
						// the item value that PobierzDane puts into the dok_MagId condition.
						tcmbMagazyny.Items.Add(new ComboItem(myReader.GetString(1),myReader.GetValue(0)));
					}				
					
					myReader.Close();
				}

				// Wybranie okresu dowolnego i przekstałcenie na parametry
				
				m_bLoadForm=true;
				// m_bLoadForm, set just above, makes the three SelectedIndexChanged handlers
				// return, so the data is fetched once below instead of once per combo. Period
				// index 0, the current day, matches the initial values of m_dtDateFrom and
				// m_dtDateTo, so no date calculation is needed here.
				tcmbMagazyny.SelectedIndex=0;
				tcmbOkres.SelectedIndex=0;
				tcmbTyp.SelectedIndex = 0;
				m_bLoadForm=false;
				
				// PobierzDane reads all three combo selections, so it has to run after they are
				// set.
				myResultGrid.DataSource=PobierzDane();

				// Filtruj also fills the totals panel through SetRazem and hides it when no row
				// passes.
				Filtruj();
				
				// The column styles map to the column names that PobierzDane passes to
				// GetDataView.
				FormatujSiatke(myResultGrid);
				
				SetLabelValue();
				
				this.ActiveControl=myResultGrid;
				myResultGrid.Focus();

				// Keeps the Uporządkuj and direction menu checks in step whenever the grid reports
				// a changed sort.
				myResultGrid.SortChanged+=new EventHandler(SortChanged);
				// Item 0 is mnNumer, so the list starts sorted by the Numer column, which matches
				// that item's initial check.
				SortList(mnUporzadkuj.DropDownItems[0],null);
				
				m_bProcessing=false;
				
				this.Cursor=Cursors.Default;
				
				lWait.Visible=false;
				this.Refresh();
				
				SetControlPositionAndWidth(null,null);

				// Rejestr
				
				rk=Registry.CurrentUser.CreateSubKey(AppRegistryKey + @"\Lista");

				// Reads the same Lista subkey that WriteToRegistry and FormatujSiatke use; State
				// is stored as an int and unboxes to FormWindowState, with Normal as the default
				// on a first run.
				object value=rk.GetValue("State",FormWindowState.Normal);
				// A maximized window skips position and size, because WriteToRegistry stores those
				// only for the Normal state.
				if ((FormWindowState)value == FormWindowState.Maximized)
					this.WindowState = FormWindowState.Maximized;
				else
				{
					// The default centres the window: a 1920-pixel screen and a 1020-pixel window
					// give X = 450.
					value=rk.GetValue("X",(Screen.PrimaryScreen.Bounds.Width - this.Width) / 2);
					if (int.TryParse(value.ToString(),out nValue))
						this.Left=nValue;

					value=rk.GetValue("Y",(Screen.PrimaryScreen.Bounds.Height - this.Height) / 2);
					if (int.TryParse(value.ToString(),out nValue))
						this.Top=nValue;
	
					value=rk.GetValue("Width",1000);
					if (int.TryParse(value.ToString(),out nValue))
						this.Width=nValue;
			
					// On a first run the window is 1000 by 350; the form's MinimumSize of 800 by
					// 360 raises the height to 360.
					value=rk.GetValue("Height",350);
					if (int.TryParse(value.ToString(),out nValue))
						this.Height=nValue;
				}
				rk.Close();
			}
			catch(Exception exc)
			{
				// Any error during loading is reported, and the window closes instead of staying
				// half filled.
				MessageBox.Show(this,"Wystąpił błąd.\n" + exc.Message,"Błąd krytyczny",MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.Close();
			}
		}// FrmMainLoad

		
		/// <summary>
		/// Zwalnia zasoby wykorzystywane przez okno
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="e">Parametry</param>
		void FrmMainFormClosed(object sender, FormClosedEventArgs e)
		{
			// The filter dialog is kept between uses, so it is closed and disposed here when the
			// main window closes.
			if (m_Filter != null)
			{
				m_Filter.Close();
				m_Filter.Dispose();
			}

			if(_connection != null)
			{
				if (_connection.State == ConnectionState.Open)
				_connection.Close();
				_connection.Dispose();
			}
			
			// Runs after the connection is gone; it needs only the window state and the grid row
			// height.
			WriteToRegistry();
		}// FrmMainFormClosed

		
		/// <summary>
		/// Przesunięcie ostatniego pola na siatce, dopasowanie napisu "Proszę czekać" i ustawienie komunikatów
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="e">Parametry</param>
		void FrmMainResizeEnd(object sender, EventArgs e)
		{
			// Centres the wait label on the grid: a grid at top 63 with height 200 and a label 33
			// high give Top = 63 + 83 = 146.
			lWait.Top=myResultGrid.Top + (myResultGrid.Height - lWait.Height) / 2;
			lWait.Left=myResultGrid.Left + (myResultGrid.Width - lWait.Width) / 2;

			SetControlPositionAndWidth(null,null);
		}// FrmMainResizeEnd

		#region Menu

		#region Zestawienia

		/// <summary>
		/// Zakończenie pracy
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="e">Parametry</param>
		void MnZakonczClick(object sender, EventArgs e)
		{
			this.Close();
		}// MnZakonczClick

		#endregion //Zestawienia

		#region Widok

		/// <summary>
		/// Usunięcie ustawionego filtra
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="e">Parametry</param>
		void MnDeleteFilterClick(object sender, EventArgs e)
		{
			// Nothing to do when no filter is active. MnFilterClick unchecks this item before it
			// may call back here, so a cancelled dialog still gets past this check.
			if (mnDeleteFilter.Checked)
				return;
			
			// The menu and toolbar checks mirror each other, so either one shows whether a filter
			// is on.
			mnFilter.Checked=false;
			mnDeleteFilter.Checked=true;
			
			tbFilter.Checked=false;
			tbDeleteFilter.Checked=true;
			
			// Dropping the dialog makes Filtruj build only its base condition, and the next
			// MnFilterClick opens a fresh, empty dialog.
			if (m_Filter != null)
			{
				m_Filter.Close();
				m_Filter.Dispose();
				m_Filter=null;
			}
			
			Filtruj();
		}// MnDeleteFilterClick
		
		
		/// <summary>
		/// Ustawienie i włączenie filtrowanie
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="e">Parametry</param>
		void MnFilterClick(object sender, EventArgs e)
		{
			// The checks are switched before the dialog opens; a cancel reverts them through
			// MnDeleteFilterClick.
			mnFilter.Checked=true;
			mnDeleteFilter.Checked=false;
			tbFilter.Checked=true;
			tbDeleteFilter.Checked=false;
			
			// The dialog is reused while a filter is on, so its fields keep the last values
			// entered.
			if (m_Filter == null)
				m_Filter=new frmFilter();
			
			m_Filter.ShowDialog(this);

			// Filtruj reads the dialog's fields directly, so the dialog has to stay alive after
			// ShowDialog returns.
			if (m_Filter.DialogResult == DialogResult.OK)
				Filtruj();
			else
				MnDeleteFilterClick(null,null);
		}// MnFilterClick

		#endregion //Widok

		#endregion //Menu

		#region ToolBox
		
		/// <summary>
		/// ustawienie okresu wyświetlanych danych
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="e">Parametry</param>
		void TcmbOkresSelectedIndexChanged(object sender, EventArgs e)
		{
			// Set while code changes the index itself: during load, and when a cancelled period
			// dialog restores the previous choice.
			if (m_bLoadForm)
				return;
			
			// Ignores changes that arrive while a reload is still running.
			if (m_bProcessing)
				return;
			
			// Reset for every choice; only index 9 sets it again, which drops the date condition
			// in PobierzDane and clears lOkres in SetLabelValue.
			m_bNotSetDate=false;

			// ostatnie 7 i 30 dni
			frmOkres frmOkres;
			// The cases follow the order of the items in tcmbOkres.
			switch (tcmbOkres.ComboBox.SelectedIndex)
			{
				case 0: //bieżący dzień
					m_dtDateFrom = DateTime.Today;
					m_dtDateTo = DateTime.Today;
					break;
				case 1: //bieżący tydzień
					// The week runs from Sunday, since Sunday is 0 in DayOfWeek. On a Wednesday
					// (3) the range is 3 days back to 3 days ahead, and it ends on Saturday.
					m_dtDateFrom = DateTime.Today.AddDays(-1 * Convert.ToInt32(DateTime.Today.DayOfWeek));
					m_dtDateTo = DateTime.Today.AddDays(6 - Convert.ToInt32(DateTime.Today.DayOfWeek));
					break;
				case 2: //bieżący miesiąc
					// On the 15th, AddDays(-15 + 1) goes back 14 days to the 1st; in a 30-day
					// month the end adds 30 - 15 = 15 days and lands on the 30th.
					m_dtDateFrom = DateTime.Today.AddDays(-1 * DateTime.Today.Day + 1);
					m_dtDateTo = DateTime.Today.AddDays(DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month) - DateTime.Today.Day);
					break;
				case 3: //bieżący kwartał
					// The current month picks fixed quarter bounds: in May both dates fall in
					// April to June of the current year.
					switch (DateTime.Today.Month)
					{
						case 1:
						case 2:
						case 3:
							m_dtDateFrom=new DateTime(DateTime.Today.Year,1,1);
							m_dtDateTo=new DateTime(DateTime.Today.Year,3,31);
							break;
						case 4:
						case 5:
						case 6:
							m_dtDateFrom=new DateTime(DateTime.Today.Year,4,1);
							m_dtDateTo=new DateTime(DateTime.Today.Year,6,30);
							break;
						case 7:
						case 8:
						case 9:
							m_dtDateFrom=new DateTime(DateTime.Today.Year,7,1);
							m_dtDateTo=new DateTime(DateTime.Today.Year,9,30);
							break;
						case 10:
						case 11:
						case 12:
							m_dtDateFrom=new DateTime(DateTime.Today.Year,10,1);
							m_dtDateTo=new DateTime(DateTime.Today.Year,12,31);
							break;
					}
					break;
				case 4: //bieżący rok
					m_dtDateFrom=new DateTime(DateTime.Today.Year,1,1);
					m_dtDateTo=new DateTime(DateTime.Today.Year,12,31);
					break;
				// Today is included, so the range covers 8 calendar days: on the 10th it runs from
				// the 3rd to the 10th.
				case 5:
					//ostatnie 7 dni
					m_dtDateFrom = DateTime.Today.AddDays(-7);
					m_dtDateTo= DateTime.Today;
					break;
				// Like case 5, this covers 31 calendar days including today.
				case 6:
					//ostatnie 30 dni
					m_dtDateFrom = DateTime.Today.AddDays(-30);
					m_dtDateTo = DateTime.Today;
					break;
				case 7: //dowolny miesiąc

					// The dialog starts from the dates in use, and only an OK result replaces
					// them.
					frmOkres=new frmOkres(true,m_dtDateFrom,m_dtDateTo);
					
					if (frmOkres.ShowDialog(this) == DialogResult.OK)
					{
						m_dtDateFrom=frmOkres.GetDateFrom();
						m_dtDateTo=frmOkres.GetDateTo();
					}
					else
					{
						// Cancel puts back the previous period with the handlers suppressed and
						// returns without reloading, so the grid keeps its data.
						m_bLoadForm=true;
						tcmbOkres.ComboBox.SelectedIndex=m_iLastSelected;
						m_bLoadForm=false;
						
						return;
					}
					
					break;
				case 8: //dowolny okres
					frmOkres=new frmOkres(false,m_dtDateFrom,m_dtDateTo);
					
					if (frmOkres.ShowDialog(this) == DialogResult.OK)
					{
						m_dtDateFrom=frmOkres.GetDateFrom();
						m_dtDateTo=frmOkres.GetDateTo();
					}
					else
					{
						m_bLoadForm=true;
						tcmbOkres.ComboBox.SelectedIndex=m_iLastSelected;
						m_bLoadForm=false;
						
						return;
					}
					
					break;
				case 9: //nieokreślony
					m_bNotSetDate = true;
					break;
			}

			// From here every period choice reloads the same way.
			this.Cursor=Cursors.WaitCursor;
			m_bProcessing=true;
			lWait.Visible=true;
			this.Refresh();
			
			// The new data source replaces the rows, so the row filter and the sort are applied
			// again below.
			myResultGrid.DataSource=PobierzDane();
			Filtruj();

			// SortedColumn counts the headed columns from 1 in the same order as the Uporządkuj
			// items, so subtracting 1 selects the current sort item and re-sorts by it.
			SortList(mnUporzadkuj.DropDownItems[myResultGrid.SortedColumn - 1],null);
			
			m_bProcessing=false;
			
			lWait.Visible=false;
			this.Refresh();
			this.Cursor=Cursors.Default;
			
			// Recorded only after a finished reload, so a later cancelled dialog returns to a
			// period whose data is on screen.
			m_iLastSelected=tcmbOkres.ComboBox.SelectedIndex;

			SetLabelValue();
		}// TcmbOkresSelectedIndexChanged

		
		/// <summary>
		/// Ustawienie magazynu, z którego są filtrowane dane
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="e">Parametry</param>
		void TcmbMagazynySelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_bLoadForm)
				return;
			
			if (m_bProcessing)
				return;
			
			this.Cursor=Cursors.WaitCursor;
			m_bProcessing=true;
			lWait.Visible=true;
			this.Refresh();
			
			// Same reload sequence as the period handler; PobierzDane picks up the new warehouse
			// from the combo's selected item.
			myResultGrid.DataSource=PobierzDane();
			
			Filtruj();
			
			SortList(mnUporzadkuj.DropDownItems[myResultGrid.SortedColumn - 1],null);
			
			m_bProcessing=false;
			
			lWait.Visible=false;
			this.Refresh();
			this.Cursor=Cursors.Default;
			
			SetLabelValue();
		}// TcmbMagazynySelectedIndexChanged

		#endregion //ToolBox

		#region Pozostałe

		/// <summary>
		/// Skopiowanie zestawienia do schowka
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="e">Parametry</param>
		void MnKopiujClick(object sender, EventArgs e)
		{
			// w_Id and w_Nr are left out of the text; passing true keeps the data on the clipboard
			// after the application exits.
			Clipboard.SetDataObject(TableToString(myResultGrid, new string[] { "w_Id", "w_Nr"}), true);
		}// MnKopiujClick

		
		/// <summary>
		/// Wydruk zestawienia
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="e">Parametry</param>
		void MnPrintClick(object sender, EventArgs e)
		{
			Print();
		}// MnPrintClick

		#endregion //Pozostałe

		/// <summary>
		/// Dopasowanie napisu "Proszę czekać" i ustawienie komunikatów
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="e">Parametry</param>
		void SetControlPositionAndWidth(object sender, EventArgs e)
		{
		}// SetControlPositionAndWidth

		
		/// <summary>
		/// Funkcja pobiera pozycję lewej krawędzi wybranej kolumny (najbliższą 0), do przesunięcia komunikatu.
		/// </summary>
		/// <param name="A_nIndexColumn">Indeks kolumny</param>
		private int GetColumnPosition(int A_nIndexColumn)
		{
			int p=0;
			int i=0;
			
			int nScrollPosition=0;
			
			// Takes the value of the grid's horizontal scroll bar from its child controls, to
			// offset the columns by the scrolled amount.
			foreach (Control ctr in myResultGrid.Controls)
			{
				if (ctr.GetType().Equals(typeof(HScrollBar)))
					nScrollPosition=((HScrollBar)ctr).Value;
			}
			
			if (myResultGrid.TableStyles.Count < 1)
				return p;

			// Adds the widths of the columns before the index: widths 20 and 150 with index 2 give
			// 170; a grid at Left 0 scrolled by 30 then gives 140.
			for (i=0;i<A_nIndexColumn;i++)
			{
				// Indexes past the last style add nothing, so an index that is too large yields
				// the right edge of the last column.
				if (i < myResultGrid.TableStyles[0].GridColumnStyles.Count)
					p=p + myResultGrid.TableStyles[0].GridColumnStyles[i].Width;
			}// for

			p=myResultGrid.Left - nScrollPosition + p;
			
			return p;
		}// GetColumnPosition

		
		/// <summary>
		/// Funkcja pobiera szerokość wybranej kolumny, do zrobienia komunikatu.
		/// </summary>
		/// <param name="A_nIndexColumn">Indeks kolumny</param>
		private int GetColumnWidth(int A_nIndexColumn)
		{
			int p=0;
			
			if (myResultGrid.TableStyles.Count < 1)
				return p;
			
			// An index with no column style gives width 0.
			if (A_nIndexColumn >= myResultGrid.TableStyles[0].GridColumnStyles.Count)
				return p;
			
			p=myResultGrid.TableStyles[0].GridColumnStyles[A_nIndexColumn].Width;
			
			return p;
		}// GetColumnWidth


		/// <summary>
		/// Funkcja pobiera pozycję i szerokość wybranej kolumny, do zrobienia komunikatu.
		/// </summary>
		/// <param name="name">Nazwa kolumny</param>
		private Rectangle GetColumnBounds(string name)
		{
			int p=0;
			int w=0;
			
			// X is the sum of the widths before the named column in the first table style; when no
			// name matches, X is the total width and the width stays 0.
			foreach (DataGridColumnStyle style in myResultGrid.TableStyles[0].GridColumnStyles)
			{
				if (style.MappingName == name)
				{
					w=style.Width;
					break;
				}
				
				p=p + style.Width;
			}// foreach
			
			return new Rectangle(p,0,w,0);
		}// GetColumnBounds

		/// <summary>
		/// Posortowanie zestawienia
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="arg">Parametry</param>
		void SortList(object sender, EventArgs arg)
		{
			// The two direction items change only the direction; any other sender is one of the
			// Uporządkuj column items.
			if (sender.Equals(mnRosnaco))
			{
				mnRosnaco.Checked=true;
				mnMalejaco.Checked=false;
				
				myResultGrid.SortAscent=true;
			}
			else
			{
				if (sender.Equals(mnMalejaco))
				{
					mnRosnaco.Checked=false;
					mnMalejaco.Checked=true;
					
					myResultGrid.SortAscent=false;
				}
				else
				{
					int n=0;
					int s=0;
					string strSortName=((ToolStripMenuItem)sender).Text;

					// "&4 Wartość brutto" loses its first three characters (access mark, digit and
					// space), which leaves "Wartość brutto" to compare with the column headers.
					strSortName=strSortName.Substring(3,strSortName.Length - 3).Trim();
					
					// Columns with an empty header, such as the arrow column, are not counted, so
					// Numer is 1, Data is 2 and so on; s stays 0 when no header matches.
					foreach (DataGridColumnStyle style in myResultGrid.TableStyles[0].GridColumnStyles)
					{
						if (style.HeaderText.Length != 0)
						{
							n++;
							
							if (style.HeaderText == strSortName)
							{
								((ToolStripMenuItem)sender).Checked=true;
								s=n;
							}
						}
					}// foreach

					// Only the sort column changes here; the current direction is kept.
					myResultGrid.SortedColumn=s;
				}
			}

			
			// Runs for every sender, so changing only the direction also re-sorts at once.
			myResultGrid.MakeSort();
		}// SortList
		

		/// <summary>
		/// Posortowanie zostało zmienione w siatce
		/// </summary>
		/// <param name="sender">Obiekt wysyłający</param>
		/// <param name="arg">Parametry</param>
		void SortChanged(object sender, EventArgs arg)
		{
			// Item i corresponds to sorted column i + 1, the numbering that SortList computes from
			// the headers.
			for (int i=0;i<mnUporzadkuj.DropDownItems.Count;i++)
			{
				if (i == myResultGrid.SortedColumn - 1)
					((ToolStripMenuItem)mnUporzadkuj.DropDownItems[i]).Checked=true;
				else
					((ToolStripMenuItem)mnUporzadkuj.DropDownItems[i]).Checked=false;
			}
			
			if (myResultGrid.SortAscent)
			{
				mnRosnaco.Checked=true;
				mnMalejaco.Checked=false;
			}
			else
			{
				mnRosnaco.Checked=false;
				mnMalejaco.Checked=true;
			}
		}// SortChanged

		/// <summary>
		/// tworzenie dataview na bazie polecenia i tabeli pol
		/// </summary>
		/// <param name="strSQL">Polcenie sql</param>  
		/// <param name="pola">Tablicea nazw pol</param>
		/// <returns></returns>
		DataView GetDataView(string strSQL, string[] pola)
		{
			OleDbCommand comm = new OleDbCommand();
			OleDbDataReader oledbReader = null;
			DataView ret = new DataView();
			
			try
			{
				comm.Connection = _connection;
				comm.CommandText = strSQL;
				// Uses the shared connection, which has to be open already.
				oledbReader = comm.ExecuteReader();
				object[] buf = new object[oledbReader.FieldCount];
				ret.Table = new DataTable("tabela");
				
				for (int i = 0; i < oledbReader.FieldCount; i++)
				{
					// pola names the columns by position, so it needs at least as many names as
					// the query returns columns; PobierzDane passes 15 names for its 15 selected
					// columns.
					ret.Table.Columns.Add(new DataColumn(pola[i]));
				}
				
				ret.Table.BeginLoadData();
				while (oledbReader.Read())
				{
					// Column types are copied from the reader while the table is still empty,
					// before the first row; column 1 keeps the default string type, and with no
					// rows every column stays a string.
					if (ret.Table.Rows.Count == 0)
					{
						for (int i = 0; i < ret.Table.Columns.Count; i++)
						{
							if (i != 1)
								ret.Table.Columns[i].DataType = oledbReader.GetFieldType(i);
						}
					}
					// GetValues fills buf in column order; Rows.Add copies the values, so the same
					// buffer serves every row.
					oledbReader.GetValues(buf);
					ret.Table.Rows.Add(buf);
				}
				
				ret.Table.EndLoadData();
				oledbReader.Close();
			}
			finally
			{
				// The command is disposed even when reading throws; the exception then goes on to
				// the caller.
				if (comm != null)
					comm.Dispose();
			}
			return ret;
		}// GetDataView
		
		/// <summary>
		/// Funkcja pobiera dane z bazy danych
		/// </summary>
		private DataView PobierzDane()
		{
			// Each amount is multiplied by -1 when the gross value is negative or the document
			// type is 14, so 50 in cash on a type 14 document gives w_Gotowka -50 and a negative
			// figure in the payment text. w_Platnosc lists only the nonzero payment kinds, and
			// w_Razem is the signed sum of the five amounts, with NULL counted as 0. Card and
			// credit handler names come from type 1 addresses and are joined by " - " only when
			// both are present.
			string strSQL = "SELECT dok_Id AS w_Id, dok_NrPelny AS w_Numer, dok_DataWyst AS w_Data, "
				+ "ISNULL(adrh_Nazwa, '') AS w_Kontrahent, dok_KwWartosc AS w_WartBrutto,"
				+ " RTRIM(LTRIM((CASE WHEN dok_KwGotowka <> 0 THEN 'gotówka (' + CAST((CASE WHEN dok_WartBrutto < 0 OR dok_Typ = 14 THEN -1 ELSE 1 END) * dok_KwGotowka AS NVARCHAR(MAX)) + ')' ELSE '' END) + (CASE WHEN dok_KwKarta <> 0 THEN '  karta (' + CAST((CASE WHEN dok_WartBrutto < 0 OR dok_Typ = 14 THEN -1 ELSE 1 END) * dok_KwKarta AS NVARCHAR(MAX)) + ')' ELSE '' END) + (CASE WHEN dok_KwKredyt <> 0 THEN '  kredyt (' + CAST((CASE WHEN dok_WartBrutto < 0 OR dok_Typ = 14 THEN -1 ELSE 1 END) * dok_KwKredyt AS NVARCHAR(MAX)) + ')' ELSE '' END) + (CASE WHEN dok_KwPrzelew <> 0 THEN '  przelew (' + CAST((CASE WHEN dok_WartBrutto < 0 OR dok_Typ = 14 THEN -1 ELSE 1 END) * dok_KwPrzelew AS NVARCHAR(MAX)) + ')' ELSE '' END) + (CASE WHEN dok_KwDoZaplaty <> 0 THEN '  kredyt kupiecki (' + CAST((CASE WHEN dok_WartBrutto < 0 OR dok_Typ = 14 THEN -1 ELSE 1 END) * dok_KwDoZaplaty AS NVARCHAR(MAX)) + ')' ELSE '' END))) AS w_Platnosc,"
				+ " RTRIM(LTRIM(ISNULL(khKarta.adr_Nazwa, '') + (CASE WHEN ISNULL(khKarta.adr_Nazwa, '') <> '' AND ISNULL(khKredyt.adr_Nazwa, '') <> '' THEN ' - ' ELSE '' END) + ISNULL(khKredyt.adr_Nazwa, ''))) AS w_ObslugaPlatnosci, dok_Nr AS w_Nr,"
				+ " (CASE WHEN dok_WartBrutto < 0 OR dok_Typ = 14 THEN -1 ELSE 1 END) * ISNULL(dok_KwGotowka, 0) AS w_Gotowka, (CASE WHEN dok_WartBrutto < 0 OR dok_Typ = 14 THEN -1 ELSE 1 END) * ISNULL(dok_KwKarta, 0) AS w_Karta, (CASE WHEN dok_WartBrutto < 0 OR dok_Typ = 14 THEN -1 ELSE 1 END) * ISNULL(dok_KwKredyt, 0) AS w_Kredyt, (CASE WHEN dok_WartBrutto < 0 OR dok_Typ = 14 THEN -1 ELSE 1 END) * ISNULL(dok_KwPrzelew, 0) AS w_Przelew, (CASE WHEN dok_WartBrutto < 0 OR dok_Typ = 14 THEN -1 ELSE 1 END) * ISNULL(dok_KwDoZaplaty, 0) AS w_KredytKupiecki, (CASE WHEN dok_WartBrutto < 0 OR dok_Typ = 14 THEN -1 ELSE 1 END) * (ISNULL(dok_KwGotowka, 0) + ISNULL(dok_KwKarta, 0) + ISNULL(dok_KwKredyt, 0) + ISNULL(dok_KwPrzelew, 0) + ISNULL(dok_KwDoZaplaty, 0)) AS w_Razem,"
				+ " ISNULL(khKarta.adr_Nazwa, '') AS w_ObslugaKarty FROM dok__Dokument"
				+ " LEFT JOIN adr_Historia ON dok__Dokument.dok_PlatnikAdreshId = adr_Historia.adrh_Id"
				+ " LEFT JOIN sl_FormaPlatnosci AS fpKarta ON dok__Dokument.dok_KartaId = fpKarta.fp_Id AND dok__Dokument.dok_KwKarta > 0"
				+ " LEFT JOIN sl_FormaPlatnosci AS fpKredyt ON dok__Dokument.dok_KredytId = fpKredyt.fp_Id AND dok__Dokument.dok_KwKredyt > 0"
				+ " LEFT JOIN adr__Ewid AS khKarta ON fpKarta.fp_CentId = khKarta.adr_IdObiektu AND khKarta.adr_TypAdresu = 1"
				+ " LEFT JOIN adr__Ewid AS khKredyt ON fpKredyt.fp_InstKredytId = khKredyt.adr_IdObiektu AND khKredyt.adr_TypAdresu = 1"
				+ " WHERE dok_Id > 0";

			// Index 0 combines the conditions of indexes 1 to 3; an index outside 0 to 3 adds
			// dok_Typ = 0.
			switch (tcmbTyp.SelectedIndex)
			{
				case 0: 
					strSQL = strSQL + " AND (dok_Typ IN (4, 6, 21, 14) OR (dok_Typ = 2 AND dok_Podtyp <> 1))";
					break;
				case 1:
					strSQL = strSQL + " AND (dok_Typ IN (6) OR (dok_Typ = 2 AND dok_Podtyp <> 1))";
					break;
				case 2:
					strSQL = strSQL + " AND (dok_Typ IN (21, 14))";
					break;
				case 3:
					strSQL = strSQL + " AND (dok_Typ IN (4))";
					break;
				default:
					strSQL = strSQL + " AND (dok_Typ = 0)";
					break;
			}

			// Both bounds are inclusive and go into the query as dd-MM-yyyy text literals; the
			// undefined period adds no date condition.
			if (!m_bNotSetDate)
			{
				strSQL = strSQL + " AND (dok_DataWyst >= '" + m_dtDateFrom.ToString("dd-MM-yyyy") + "')";
				strSQL = strSQL + " AND (dok_DataWyst <= '" + m_dtDateTo.ToString("dd-MM-yyyy") + "')";
			}
			
			// Value 0 is the "all warehouses" entry added in FrmMainLoad.
			if (((ComboItem)tcmbMagazyny.SelectedItem).Value.ToString() != "0")
				strSQL = strSQL + " AND (dok_MagId = " + ((ComboItem)tcmbMagazyny.SelectedItem).Value.ToString() + ")";
			
			return GetDataView(strSQL, new string[] { "w_Id", "w_Numer", "w_Data", "w_Kontrahent", "w_WartBrutto", "w_Platnosc", "w_ObslugaPlatnosci", "w_Nr", "w_Gotowka", "w_Karta", "w_Kredyt", "w_Przelew", "w_KredytKupiecki", "w_Razem", "w_ObslugaKarty"});
		}// PobierzDane

		/// <summary>
		/// 	Funkcja "Sformatuj siatke"
		/// </summary>
		/// <param name="gv">Nazwa siatki</param>
		void FormatujSiatke(GridView gv)
		{
			DataGridTableStyle dgtStyle=new DataGridTableStyle();
			DataGridColumnStyle dgcStyle= null;
			RegistryKey rk = null;
			int nWidth = 0;
			
			// Obsługa ustawień siatki

			gv.RegisterPrefsPath=AppRegistryKey + @"\Lista";
			// Column widths and row height are read from the same Lista subkey that holds the
			// window position.
			if (!string.IsNullOrEmpty(gv.RegisterPrefsPath))
				rk=Registry.CurrentUser.CreateSubKey(gv.RegisterPrefsPath);

			// Dodanie kolumn

			dgcStyle=new ArrowColumn(gv);
			// This arrow column has an empty header, so SortList and SortChanged leave it out of
			// the sort numbering.
			dgcStyle.Width=20;
			dgcStyle.MappingName="w_Id";
			dgcStyle.HeaderText="";
			dgtStyle.GridColumnStyles.Add(dgcStyle);

			dgcStyle=new TextColumn(gv,gv.Font);
			dgcStyle.MappingName="w_Numer";

			nWidth=150;
			if (rk != null)
				int.TryParse(rk.GetValue(dgcStyle.MappingName,nWidth).ToString(),out nWidth);

			dgcStyle.Width=nWidth;
			((TextColumn)dgcStyle).ListNumber=gv.dataView.Table.Columns.IndexOf(dgcStyle.MappingName);
			dgcStyle.HeaderText="Numer";
			dgcStyle.WidthChanged+=new EventHandler(SetControlPositionAndWidth);
			dgtStyle.GridColumnStyles.Add(dgcStyle);

			dgcStyle=new DateColumn(gv,gv.Font);
			dgcStyle.MappingName="w_Data";

			nWidth=80;
			if (rk != null)
				int.TryParse(rk.GetValue(dgcStyle.MappingName,nWidth).ToString(),out nWidth);

			dgcStyle.Width=nWidth;
			((DateColumn)dgcStyle).ListNumber=gv.dataView.Table.Columns.IndexOf(dgcStyle.MappingName);
			dgcStyle.HeaderText="Data";
			((DateColumn)dgcStyle).StringFormat="dd-MM-yyyy";
			dgcStyle.WidthChanged+=new EventHandler(SetControlPositionAndWidth);
			dgtStyle.GridColumnStyles.Add(dgcStyle);

			dgcStyle=new TextColumn(gv,gv.Font);
			dgcStyle.MappingName="w_Kontrahent";

			nWidth=180;
			if (rk != null)
				int.TryParse(rk.GetValue(dgcStyle.MappingName,nWidth).ToString(),out nWidth);

			dgcStyle.Width=nWidth;
			((TextColumn)dgcStyle).ListNumber=gv.dataView.Table.Columns.IndexOf(dgcStyle.MappingName);
			dgcStyle.HeaderText="Kontrahent";
			dgcStyle.WidthChanged+=new EventHandler(SetControlPositionAndWidth);
			dgtStyle.GridColumnStyles.Add(dgcStyle);

			dgcStyle=new TextColumn(gv,gv.Font);
			dgcStyle.MappingName="w_WartBrutto";

			nWidth=100;
			if (rk != null)
				int.TryParse(rk.GetValue(dgcStyle.MappingName,nWidth).ToString(),out nWidth);

			dgcStyle.Width=nWidth;
			((TextColumn)dgcStyle).ListNumber=gv.dataView.Table.Columns.IndexOf(dgcStyle.MappingName);
			dgcStyle.HeaderText="Wartość brutto";
			((TextColumn)dgcStyle).StringAlignment=StringAlignment.Far;
			((TextColumn)dgcStyle).StringFormat="{0:#,##0.00}";
			dgcStyle.WidthChanged+=new EventHandler(SetControlPositionAndWidth);
			dgtStyle.GridColumnStyles.Add(dgcStyle);

			dgcStyle=new TextColumn(gv,gv.Font);
			dgcStyle.MappingName="w_Platnosc";

			nWidth=200;
			if (rk != null)
				int.TryParse(rk.GetValue(dgcStyle.MappingName,nWidth).ToString(),out nWidth);

			dgcStyle.Width=nWidth;
			((TextColumn)dgcStyle).ListNumber=gv.dataView.Table.Columns.IndexOf(dgcStyle.MappingName);
			dgcStyle.HeaderText="Forma płatności";
			dgcStyle.WidthChanged+=new EventHandler(SetControlPositionAndWidth);
			dgtStyle.GridColumnStyles.Add(dgcStyle);

			dgcStyle=new TextColumn(gv,gv.Font);
			dgcStyle.MappingName="w_ObslugaPlatnosci";

			nWidth=200;
			if (rk != null)
				int.TryParse(rk.GetValue(dgcStyle.MappingName,nWidth).ToString(),out nWidth);

			dgcStyle.Width=nWidth;
			((TextColumn)dgcStyle).ListNumber=gv.dataView.Table.Columns.IndexOf(dgcStyle.MappingName);
			dgcStyle.HeaderText="Obsługa płatności";
			dgcStyle.WidthChanged+=new EventHandler(SetControlPositionAndWidth);
			dgtStyle.GridColumnStyles.Add(dgcStyle);
			
			// The default row height is 1.25 font heights, truncated, times the grid's RowLines: a
			// font height of 13 gives 16 per line. A RowHeight saved by WriteToRegistry takes
			// precedence.
			nWidth=(int)(this.Font.GetHeight() * 1.25) * gv.RowLines;
			int.TryParse(rk.GetValue("RowHeight",nWidth).ToString(),out nWidth);
			rk.Close();
			gv.RowHeight=nWidth;
			
			// Formatowanie stylu

			dgtStyle.AllowSorting=false;
			dgtStyle.AlternatingBackColor=Color.FromArgb(240,240,240);
			dgtStyle.BackColor=Color.White;
			dgtStyle.ColumnHeadersVisible=true;
			dgtStyle.DataGrid=gv;
			dgtStyle.ForeColor=gv.ForeColor;
			dgtStyle.GridLineColor=Color.FromArgb(231,231,234);
			dgtStyle.HeaderBackColor=Color.Gray;
			dgtStyle.HeaderForeColor=Color.FromArgb(255,255,255);
			// Mapping to the DataTable's name ("tabela" from GetDataView) makes the grid use these
			// column styles for that table.
			dgtStyle.MappingName=gv.dataView.Table.TableName;
			dgtStyle.ReadOnly=true;
			dgtStyle.RowHeadersVisible=false;
			dgtStyle.RowHeaderWidth=0;
			dgtStyle.SelectionBackColor=Color.FromArgb(12,7,169);
			dgtStyle.SelectionForeColor=Color.FromArgb(255,255,255);
			
			// Przypisanie stylu do siatki
			
			gv.TableStyles.Clear();
			// Replaces the designer's style, so the grid shows only the columns defined here; the
			// per-method amount columns stay in the data for the totals, copy and print.
			gv.TableStyles.Add(dgtStyle);
		}// FormatujSiatke
		
		
		/// <summary>
		/// Ustawia napis z informacją o wybranym okresie
		/// </summary>
		private void SetLabelValue()
		{
			// The undefined period has no dates to show, so the status label is cleared; Print
			// then uses the period combo text instead.
			if (m_bNotSetDate)
			{
				lOkres.Text=string.Empty;
				return;
			}
			
			lOkres.Text="Dokumenty wystawione w okresie od ";
			lOkres.Text+=m_dtDateFrom.ToString("dd-MM-yyyy");
			lOkres.Text+=" do ";
			lOkres.Text+=m_dtDateTo.ToString("dd-MM-yyyy");
		}// SetLabelValue

		
		/// <summary>
		/// Funkcja ustawiająca filtrowanie w wyświetlanej siatce.
		/// </summary>
		private void Filtruj()
		{
			// A condition true for every row, so each optional clause can simply begin with AND.
			string filter = "(w_Id <> -1)";
			
			if (m_Filter != null)
			{
				// The number bounds compare against w_Nr rather than the displayed w_Numer text.
				if (m_Filter.txtNumerOd.Text.Trim().Length > 0)
					filter = filter + " AND (w_Nr >= " + m_Filter.txtNumerOd.Text.Trim() + ")";
		
				if (m_Filter.txtNumerDo.Text.Trim().Length > 0)
					filter = filter +" AND (w_Nr <= " + m_Filter.txtNumerDo.Text.Trim() + ")";
				
				// Each date bound is used only when its picker is checked; ToShortDateString
				// follows the current culture.
				if (m_Filter.dtpDataOd.Checked)
					filter = filter + " AND (w_Data >= '" + m_Filter.dtpDataOd.Value.ToShortDateString() + "')";
				
				if (m_Filter.dtpDataDo.Checked)
					filter = filter + " AND (w_Data <= '" + m_Filter.dtpDataDo.Value.ToShortDateString() + "')";

				// Single quotes are doubled to keep the text within the LIKE literal; % on both
				// sides matches it anywhere in the value.
				if (m_Filter.txtKontrahent.Text.Trim().Length > 0) 
					filter = filter + " AND (w_Kontrahent LIKE '%" + m_Filter.txtKontrahent.Text.Trim().Replace("'", "''") + "%')";
				
				if (m_Filter.txtWartBrutto.Text.Trim().Length > 0) 
				{
					System.Decimal nWartBrutto=0;
					
					// The comparison operator comes from cmbWartBrutto, and the value is written
					// with a dot decimal separator, so "1234,5" becomes 1234.5 in the expression.
					// Text that does not parse adds no condition.
					if (System.Decimal.TryParse(m_Filter.txtWartBrutto.Text.Trim(),out nWartBrutto)) 
						filter = filter + " AND (w_WartBrutto " + m_Filter.cmbWartBrutto.Text.Trim() + " " + nWartBrutto.ToString().Replace(',','.') + ")";
				}

				if (m_Filter.txtPlatnosc.Text.Trim().Length > 0)
					filter = filter + " AND (w_Platnosc LIKE '%" + m_Filter.txtPlatnosc.Text.Trim().Replace("'", "''") + "%')";
				
				if (m_Filter.txtObslugaPlatnosci.Text.Trim().Length > 0)
					filter = filter + " AND (w_ObslugaPlatnosci LIKE '%" + m_Filter.txtObslugaPlatnosci.Text.Trim().Replace("'", "''") + "%')";
			}
			
			// The filter applies to the view the grid shows, and SetRazem then sums only the rows
			// that pass it.
			myResultGrid.dataView.RowFilter=filter;

			SetRazem();

			panelRazem.Visible = (myResultGrid.dataView.Count > 0);
		}// Filtruj

        /// <summary>
        /// Returns the lowercase hex MD5 of the UTF-8 bytes, 32 characters, in the same form as the
        /// sTabNIP entries; any exception gives an empty string.
        /// </summary>
        private string MD5(string A_strText)
        {
            System.Text.StringBuilder sb = null;
            byte[] hash = null;
            string strReturn = string.Empty;
            
            try
            {
                System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();

                hash = System.Text.Encoding.UTF8.GetBytes(A_strText);
                hash = md5.ComputeHash(hash);

                // Create a new Stringbuilder to collect the bytes
                // and create a string.
                sb = new System.Text.StringBuilder();

                // Loop through each byte of the hashed data 
                // and format each one as a hexadecimal string.
                foreach (byte bHash in hash)
                    sb.Append(bHash.ToString("x2").ToLower());
                
                // Return the hexadecimal string.
                strReturn = sb.ToString();
            }
            catch(Exception)
            {
                strReturn = string.Empty;                
            }
            
            return strReturn;
        }// MD5

		/// <summary>
		/// Funkcja zapisuje ostatnio ustawiony rozmiar zakładki dla tego padu.
		/// </summary>
		private void WriteToRegistry()
		{
			RegistryKey rk = null;
			string strSubKey = "";

			// A minimized window is not saved, so the next start does not open at minimized size.
			// Position and size are saved only in the Normal state.
			if (this.WindowState != FormWindowState.Minimized)
			{
				strSubKey=AppRegistryKey + @"\Lista";
                // Opened for writing, or created on the first save.
                rk = Registry.CurrentUser.OpenSubKey(strSubKey, true);
				if (rk == null)
					rk=Registry.CurrentUser.CreateSubKey(strSubKey);
				
				if (rk != null)
				{
					// State is saved for Normal and Maximized, but the bounds only for Normal, so
					// closing while maximized keeps the earlier normal bounds for the next start.
					rk.SetValue("State",(int)this.WindowState);
	
					if (this.WindowState == FormWindowState.Normal)
					{
						rk.SetValue("X",this.Left);
						rk.SetValue("Y",this.Top);
						rk.SetValue("Width",this.Width);
						rk.SetValue("Height",this.Height);
					}
					rk.Close();
				}
			}
			
			// The row height is saved in every window state, for FormatujSiatke to read on the
			// next start.
			strSubKey=AppRegistryKey + @"\Lista";
			rk=Registry.CurrentUser.OpenSubKey(strSubKey,true);
			if (rk == null)
				rk=Registry.CurrentUser.CreateSubKey(strSubKey);

			if (rk != null)
			{
				rk.SetValue("RowHeight",myResultGrid.RowHeight);
				rk.Close();
			}
		}// WriteToRegistry

		/// <summary>
		/// Zamiana tabeli w postac napisu
		/// </summary>
		/// <param name="gv"></param>
		private string TableToString(GridView gv, string[] A_HideFields)
		{
			// Writes a tab-separated header line and one line per visible row, in the view's
			// current filter and sort order.
			DataTable table = gv.dataView.Table;
			DataRow row = null;
			
			string strValue = string.Empty;
			string strReturn = string.Empty;
			string strTabulator = string.Empty;
			
			int i=0;
			
			// An empty view gives an empty string, without even the header line.
			if (gv.dataView.Count == 0)
				return strReturn;
			
			// Zapisanie nazw kolumn do ciągu. W pętli foreach definiować tylko przedrostek for, ponieważ uzupełnianie jest wewnątrz
			
			foreach (DataColumn columns in table.Columns)
			{
				// Columns in A_HideFields, and Guid or byte-array columns, are skipped here and
				// again for each row, so the values stay under their headers.
				if (Array.FindIndex(A_HideFields, delegate(string A_ColName) { return A_ColName == columns.ColumnName; }) > -1)
					continue;
				
				if (columns.DataType == typeof(Guid) || columns.DataType == typeof(Byte[]))
					continue;
				
				// The header is the HeaderText of the column style mapped to this column,
				// otherwise the raw column name, as for the per-method amounts.
				strValue=columns.ColumnName;
				if (gv.TableStyles.Count > 0)
				{
					for (i=0;i<gv.TableStyles[0].GridColumnStyles.Count;i++)
					{
						if (gv.TableStyles[0].GridColumnStyles[i].MappingName == columns.ColumnName)
						{
							strValue=gv.TableStyles[0].GridColumnStyles[i].HeaderText;
							break;
						}
					}
				}
				
				// The tab goes before every field except the first, so no line ends with a tab.
				strReturn=strReturn + strTabulator + strValue;
				strTabulator="\t";
			}
			
			// Dodatkowy CrLf, ponieważ nazwy kolumn są już wpisane
			
			strReturn=strReturn + "\r\n";
			
			// Dodanie danych z siatki
			
			for (i=0;i<gv.dataView.Count;i++)
			{
				row=gv.dataView[i].Row;
				
				strTabulator=string.Empty;

				foreach (DataColumn columns in table.Columns)
				{
					if (Array.FindIndex(A_HideFields, delegate(string A_ColName) { return A_ColName == columns.ColumnName; }) > -1)
						continue;
					
					if (columns.DataType == typeof(Guid) || columns.DataType == typeof(Byte[]))
						continue;
					
					// DBNull fields become empty text between tabs; dates use dd-MM-yyyy, other
					// values their default ToString.
					if (!Convert.IsDBNull(row[columns.ColumnName]))
					{
						if (columns.DataType == typeof(DateTime))
							strValue=((DateTime)row[columns.ColumnName]).ToString("dd-MM-yyyy");
						else
							strValue=row[columns.ColumnName].ToString();

						strReturn=strReturn + strTabulator + strValue;
					}
					else
					{
						strReturn=strReturn + strTabulator + string.Empty;
					}
					
					strTabulator="\t";
				}
				
				strReturn=strReturn + "\r\n";
			}
			
			return strReturn;
		}// TableToString
		
		/// <summary>
		/// Wydruk zestawienia z RDL'em
		/// </summary>
		private void Print()
		{
            // Nothing is printed for an empty view.
            if (myResultGrid.dataView.Count == 0)
            {
                return;
            }

            DataTable tabela = new DataTable("Zestawienie");
			
			tabela.Columns.Add(new DataColumn("numer", System.Type.GetType("System.String")));
			tabela.Columns.Add(new DataColumn("data", System.Type.GetType("System.DateTime")));
			tabela.Columns.Add(new DataColumn("kontrahent", System.Type.GetType("System.String")));
			tabela.Columns.Add(new DataColumn("wart_brutto", System.Type.GetType("System.Decimal")));
			tabela.Columns.Add(new DataColumn("forma", System.Type.GetType("System.String")));
			tabela.Columns.Add(new DataColumn("obsluga", System.Type.GetType("System.String")));
			tabela.Columns.Add(new DataColumn("gotowka", System.Type.GetType("System.Decimal")));
			tabela.Columns.Add(new DataColumn("karta", System.Type.GetType("System.Decimal")));
			tabela.Columns.Add(new DataColumn("kredyt", System.Type.GetType("System.Decimal")));
			tabela.Columns.Add(new DataColumn("przelew", System.Type.GetType("System.Decimal")));
			tabela.Columns.Add(new DataColumn("kredyt_kupiecki", System.Type.GetType("System.Decimal")));
			tabela.Columns.Add(new DataColumn("razem", System.Type.GetType("System.Decimal")));

			// A copy of the table with the grid's filter and sort gives the rows exactly as they
			// appear on screen.
			DataView dv = new DataView(myResultGrid.dataView.Table.Copy());
			dv.RowFilter = myResultGrid.dataView.RowFilter;
			dv.Sort = myResultGrid.dataView.Sort;
			tabela.BeginLoadData();
    	    for (int i = 0; i < dv.Count; i++)
            {
	            	// The positions follow the column order of tabela, from numer to razem.
	            	object[] wiersz = new object[tabela.Columns.Count];
    				wiersz[0] = dv[i]["w_Numer"];
					wiersz[1] = dv[i]["w_Data"];
					wiersz[2] = dv[i]["w_Kontrahent"];
					wiersz[3] = dv[i]["w_WartBrutto"];
					wiersz[4] = dv[i]["w_Platnosc"];
					wiersz[5] = dv[i]["w_ObslugaPlatnosci"];
					wiersz[6] = dv[i]["w_Gotowka"];
					wiersz[7] = dv[i]["w_Karta"];
					wiersz[8] = dv[i]["w_Kredyt"];
					wiersz[9] = dv[i]["w_Przelew"];
					wiersz[10] = dv[i]["w_KredytKupiecki"];
					wiersz[11] = dv[i]["w_Razem"];
				tabela.Rows.Add(wiersz);
			}
			tabela.EndLoadData();

			try
			{
				System.Resources.ResourceManager myResourceManager = new System.Resources.ResourceManager("SprzedazWgFormPlatnosci.myResource", this.GetType().Assembly);
				
				// The report definition is stored as bytes under the "report" resource and decoded
				// as UTF-8 text.
				_rdlViewer.SourceRdl = System.Text.Encoding.UTF8.GetString((byte[])myResourceManager.GetObject("report"));

				lWait.Visible=false;
				this.Refresh();
				
				_rdlViewer.Report.DataSets["Data"].SetData(tabela);

				// okres is the status label text, or the period combo text when the undefined
				// period left the label empty; magazyn is the selected warehouse text.
				_rdlViewer.Parameters="okres=" + (string.IsNullOrEmpty(lOkres.Text) ? tcmbOkres.SelectedItem.ToString() : lOkres.Text)
									  + "&magazyn=" + ((ComboItem)tcmbMagazyny.SelectedItem).Text
									  ;

				// Rebuilt after the data and parameters are set, so that PageCount and the page
				// size used below describe this report.
				_rdlViewer.Rebuild();
				
				System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();

				pd.DocumentName = "Raport - sprzedaż według form płatności";
				pd.PrinterSettings.FromPage = 1;
				pd.PrinterSettings.ToPage = _rdlViewer.PageCount;
				pd.PrinterSettings.MaximumPage = _rdlViewer.PageCount;
				pd.PrinterSettings.MinimumPage = 1;
				// Landscape is chosen when the report page is wider than it is tall.
				pd.DefaultPageSettings.Landscape = _rdlViewer.PageWidth > _rdlViewer.PageHeight;

				using (PrintDialog dlgPrint = new PrintDialog())
				{
					dlgPrint.Document = pd;
					dlgPrint.AllowSelection = true;
					dlgPrint.AllowSomePages = true;

					
					// When the Selection range is chosen, printing starts from the viewer's
					// current page.
					if (dlgPrint.ShowDialog() == DialogResult.OK)
					{
						try
						{
							// drukuj cały raport albo tylko "current page"
							if (pd.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.Selection)
								pd.PrinterSettings.FromPage = _rdlViewer.PageCurrent;
							_rdlViewer.Print(pd);
						}
						catch (Exception exc)
						{
							MessageBox.Show("Błąd podczas drukowania: " + exc.Message);
						}
					}
				}

			}
			catch (Exception E)
			{
				MessageBox.Show("Błąd wydruku!" + Environment.NewLine + E.Message);
			}
			
			m_bProcessing = false;
		}// Print

		/// <summary>
		/// Sums each amount column over the filtered view and collects the card amounts per card
		/// handler, in the order the handlers first appear.
		/// </summary>
		private void SetRazem()
		{
			List<string> obslugiKart = new List<string>();
			List<decimal> obslugiKartSumy = new List<decimal>();
			
			decimal gotowka = 0;
			decimal karta = 0;
			decimal kredyt = 0;
			decimal przelew = 0;
			decimal kredyty_kupieckie = 0;
			decimal razem = 0;


			for (int i = 0; i < myResultGrid.dataView.Count; i++)
			{
				decimal d = 0;
				// A value that does not parse adds 0, because TryParse sets d to 0 on failure.
				Decimal.TryParse(myResultGrid.dataView[i]["w_Gotowka"].ToString(), out d);
				gotowka = gotowka + d;
				
				d = 0;
				Decimal.TryParse(myResultGrid.dataView[i]["w_Karta"].ToString(), out d);
				karta = karta + d;
				
				string obsluga = myResultGrid.dataView[i]["w_ObslugaKarty"].ToString();
				// d still holds this row's card amount here; rows with an empty w_ObslugaKarty
				// count only toward the overall card total.
				if (!string.IsNullOrEmpty(obsluga))
				{
					// Rows (X, 10), (Y, 4), (X, 5) give X 15 and Y 4.
					int index = obslugiKart.FindIndex((nazwa) => { return nazwa == obsluga; });
					if (index < 0)
					{
						obslugiKart.Add(obsluga);
						obslugiKartSumy.Add(d);
					}
					else
					{
						obslugiKartSumy[index] += d;
					}
				}
				d = 0;
				Decimal.TryParse(myResultGrid.dataView[i]["w_Kredyt"].ToString(), out d);
				kredyt = kredyt + d;
				d = 0;
				Decimal.TryParse(myResultGrid.dataView[i]["w_Przelew"].ToString(), out d);
				przelew = przelew + d;
				d = 0;
				Decimal.TryParse(myResultGrid.dataView[i]["w_KredytKupiecki"].ToString(), out d);
				kredyty_kupieckie = kredyty_kupieckie + d;
				d = 0;
				Decimal.TryParse(myResultGrid.dataView[i]["w_Razem"].ToString(), out d);
				razem = razem + d;
			}
			lGotowka.Text = gotowka.ToString("0.00");
			lKarta.Text = karta.ToString("0.00");
			lKredyt.Text = kredyt.ToString("0.00");
			lPrzelew.Text = przelew.ToString("0.00");
			lKredytKupiecki.Text = kredyty_kupieckie.ToString("0.00");
			lRazem.Text = razem.ToString("0.00");

			string kartyText = string.Empty;
			for (int i = 0; i < obslugiKart.Count; i++)
			{
				if (!string.IsNullOrEmpty(kartyText))
					kartyText += ";";
				// The example above gives "X (15.00);Y (4.00)", with the current culture's decimal
				// separator.
				kartyText += string.Format("{0} ({1})", obslugiKart[i], obslugiKartSumy[i].ToString("0.00"));
			}
			lKartyInfo.Text = kartyText;
		}

		/// <summary>
		/// Same reload sequence as the period and warehouse handlers; PobierzDane reads the new
		/// type index to pick the dok_Typ condition.
		/// </summary>
		private void TcmbTypSelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_bLoadForm)
				return;

			if (m_bProcessing)
				return;
			
			this.Cursor=Cursors.WaitCursor;
			m_bProcessing=true;
			lWait.Visible=true;
			this.Refresh();
			
			myResultGrid.DataSource = PobierzDane();

			Filtruj();

			SortList(mnUporzadkuj.DropDownItems[myResultGrid.SortedColumn - 1], null);

			m_bProcessing = false;

			lWait.Visible = false;
			this.Refresh();
			this.Cursor = Cursors.Default;

			SetLabelValue();
		}
		#endregion //Procedury i funkcje
	}
}
