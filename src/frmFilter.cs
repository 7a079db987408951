/*
 * Shows a modal dialog that collects the list filter: a number range, two optional dates, a
 * counterparty, a gross value with a comparison operator, a payment form and payment handling. The
 * input controls are internal, so the caller reads them after the dialog closes. OK and Anuluj
 * close it with DialogResult OK or Cancel, and Enter and Escape trigger them. The date pickers
 * start unchecked, so their Checked flag tells whether a date was set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SprzedazWgFormPlatnosci
{
	/// <summary>
	/// Okno dialogowe z ustawieniami filtra listy. Puste pole nie ogranicza listy.
	/// </summary>
	public class frmFilter : System.Windows.Forms.Form
	{
		#region Deklaracje

		private System.Windows.Forms.Label lOpis1;
		internal System.Windows.Forms.TextBox txtNumerOd;
		private System.Windows.Forms.Label lOpis2;
		internal System.Windows.Forms.TextBox txtNumerDo;
		private System.Windows.Forms.Label lOpis3;
		internal System.Windows.Forms.DateTimePicker dtpDataOd;
		private System.Windows.Forms.Label lOpis4;
		internal System.Windows.Forms.DateTimePicker dtpDataDo;
		private System.Windows.Forms.Label lOpis5;
		internal System.Windows.Forms.TextBox txtKontrahent;
		private System.Windows.Forms.Label lOpis6;
		internal System.Windows.Forms.TextBox txtWartBrutto;
		/// <summary>
		/// Holds the operator applied to txtWartBrutto; as a DropDownList it accepts only its six
		/// items.
		/// </summary>
		internal System.Windows.Forms.ComboBox cmbWartBrutto;
		private System.Windows.Forms.Label lOpis7;
		internal System.Windows.Forms.TextBox txtPlatnosc;
		private System.Windows.Forms.Label lOpis8;
		internal System.Windows.Forms.TextBox txtObslugaPlatnosci;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAnuluj;

		#endregion

		#region Windows Forms Designer generated code

		private void InitializeComponent()
		{
			this.lOpis1 = new System.Windows.Forms.Label();
			this.txtNumerOd = new System.Windows.Forms.TextBox();
			this.lOpis2 = new System.Windows.Forms.Label();
			this.txtNumerDo = new System.Windows.Forms.TextBox();
			this.lOpis3 = new System.Windows.Forms.Label();
			this.dtpDataOd = new System.Windows.Forms.DateTimePicker();
			this.lOpis4 = new System.Windows.Forms.Label();
			this.dtpDataDo = new System.Windows.Forms.DateTimePicker();
			this.lOpis5 = new System.Windows.Forms.Label();
			this.txtKontrahent = new System.Windows.Forms.TextBox();
			this.lOpis6 = new System.Windows.Forms.Label();
			this.txtWartBrutto = new System.Windows.Forms.TextBox();
			this.cmbWartBrutto = new System.Windows.Forms.ComboBox();
			this.lOpis7 = new System.Windows.Forms.Label();
			this.txtPlatnosc = new System.Windows.Forms.TextBox();
			this.lOpis8 = new System.Windows.Forms.Label();
			this.txtObslugaPlatnosci = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAnuluj = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lOpis1
			// 
			this.lOpis1.AutoSize = true;
			this.lOpis1.Location = new System.Drawing.Point(12, 15);
			this.lOpis1.Name = "lOpis1";
			this.lOpis1.Size = new System.Drawing.Size(110, 13);
			this.lOpis1.Text = "Numer od:";
			// 
			// txtNumerOd
			// 
			this.txtNumerOd.Location = new System.Drawing.Point(128, 12);
			this.txtNumerOd.Name = "txtNumerOd";
			this.txtNumerOd.Size = new System.Drawing.Size(200, 20);
			this.txtNumerOd.TabIndex = 0;
			// 
			// lOpis2
			// 
			this.lOpis2.AutoSize = true;
			this.lOpis2.Location = new System.Drawing.Point(12, 41);
			this.lOpis2.Name = "lOpis2";
			this.lOpis2.Size = new System.Drawing.Size(110, 13);
			this.lOpis2.Text = "Numer do:";
			// 
			// txtNumerDo
			// 
			this.txtNumerDo.Location = new System.Drawing.Point(128, 38);
			this.txtNumerDo.Name = "txtNumerDo";
			this.txtNumerDo.Size = new System.Drawing.Size(200, 20);
			this.txtNumerDo.TabIndex = 1;
			// 
			// lOpis3
			// 
			this.lOpis3.AutoSize = true;
			this.lOpis3.Location = new System.Drawing.Point(12, 67);
			this.lOpis3.Name = "lOpis3";
			this.lOpis3.Size = new System.Drawing.Size(110, 13);
			this.lOpis3.Text = "Data od:";
			// 
			// dtpDataOd
			// 
			this.dtpDataOd.Checked = false;
			this.dtpDataOd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDataOd.Location = new System.Drawing.Point(128, 64);
			this.dtpDataOd.Name = "dtpDataOd";
			this.dtpDataOd.ShowCheckBox = true;
			this.dtpDataOd.Size = new System.Drawing.Size(200, 20);
			this.dtpDataOd.TabIndex = 2;
			// 
			// lOpis4
			// 
			this.lOpis4.AutoSize = true;
			this.lOpis4.Location = new System.Drawing.Point(12, 93);
			this.lOpis4.Name = "lOpis4";
			this.lOpis4.Size = new System.Drawing.Size(110, 13);
			this.lOpis4.Text = "Data do:";
			// 
			// dtpDataDo
			// 
			this.dtpDataDo.Checked = false;
			this.dtpDataDo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDataDo.Location = new System.Drawing.Point(128, 90);
			this.dtpDataDo.Name = "dtpDataDo";
			this.dtpDataDo.ShowCheckBox = true;
			this.dtpDataDo.Size = new System.Drawing.Size(200, 20);
			this.dtpDataDo.TabIndex = 3;
			// 
			// lOpis5
			// 
			this.lOpis5.AutoSize = true;
			this.lOpis5.Location = new System.Drawing.Point(12, 119);
			this.lOpis5.Name = "lOpis5";
			this.lOpis5.Size = new System.Drawing.Size(110, 13);
			this.lOpis5.Text = "Kontrahent:";
			// 
			// txtKontrahent
			// 
			this.txtKontrahent.Location = new System.Drawing.Point(128, 116);
			this.txtKontrahent.Name = "txtKontrahent";
			this.txtKontrahent.Size = new System.Drawing.Size(200, 20);
			this.txtKontrahent.TabIndex = 4;
			// 
			// lOpis6
			// 
			this.lOpis6.AutoSize = true;
			this.lOpis6.Location = new System.Drawing.Point(12, 145);
			this.lOpis6.Name = "lOpis6";
			this.lOpis6.Size = new System.Drawing.Size(110, 13);
			this.lOpis6.Text = "Wartość brutto:";
			// 
			// cmbWartBrutto
			// 
			this.cmbWartBrutto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbWartBrutto.Items.AddRange(new object[] {
									"=",
									"<>",
									"<",
									"<=",
									">",
									">="});
			this.cmbWartBrutto.Location = new System.Drawing.Point(128, 142);
			this.cmbWartBrutto.Name = "cmbWartBrutto";
			this.cmbWartBrutto.Size = new System.Drawing.Size(44, 21);
			this.cmbWartBrutto.TabIndex = 5;
			// 
			// txtWartBrutto
			// 
			this.txtWartBrutto.Location = new System.Drawing.Point(178, 142);
			this.txtWartBrutto.Name = "txtWartBrutto";
			this.txtWartBrutto.Size = new System.Drawing.Size(150, 20);
			this.txtWartBrutto.TabIndex = 6;
			// 
			// lOpis7
			// 
			this.lOpis7.AutoSize = true;
			this.lOpis7.Location = new System.Drawing.Point(12, 171);
			this.lOpis7.Name = "lOpis7";
			this.lOpis7.Size = new System.Drawing.Size(110, 13);
			this.lOpis7.Text = "Forma płatności:";
			// 
			// txtPlatnosc
			// 
			this.txtPlatnosc.Location = new System.Drawing.Point(128, 168);
			this.txtPlatnosc.Name = "txtPlatnosc";
			this.txtPlatnosc.Size = new System.Drawing.Size(200, 20);
			this.txtPlatnosc.TabIndex = 7;
			// 
			// lOpis8
			// 
			this.lOpis8.AutoSize = true;
			this.lOpis8.Location = new System.Drawing.Point(12, 197);
			this.lOpis8.Name = "lOpis8";
			this.lOpis8.Size = new System.Drawing.Size(110, 13);
			this.lOpis8.Text = "Obsługa płatności:";
			// 
			// txtObslugaPlatnosci
			// 
			this.txtObslugaPlatnosci.Location = new System.Drawing.Point(128, 194);
			this.txtObslugaPlatnosci.Name = "txtObslugaPlatnosci";
			this.txtObslugaPlatnosci.Size = new System.Drawing.Size(200, 20);
			this.txtObslugaPlatnosci.TabIndex = 8;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(172, 226);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "OK";
			// 
			// btnAnuluj
			// 
			this.btnAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAnuluj.Location = new System.Drawing.Point(253, 226);
			this.btnAnuluj.Name = "btnAnuluj";
			this.btnAnuluj.Size = new System.Drawing.Size(75, 23);
			this.btnAnuluj.TabIndex = 10;
			this.btnAnuluj.Text = "Anuluj";
			// 
			// frmFilter
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnAnuluj;
			this.ClientSize = new System.Drawing.Size(342, 261);
			this.Controls.Add(this.lOpis1);
			this.Controls.Add(this.txtNumerOd);
			this.Controls.Add(this.lOpis2);
			this.Controls.Add(this.txtNumerDo);
			this.Controls.Add(this.lOpis3);
			this.Controls.Add(this.dtpDataOd);
			this.Controls.Add(this.lOpis4);
			this.Controls.Add(this.dtpDataDo);
			this.Controls.Add(this.lOpis5);
			this.Controls.Add(this.txtKontrahent);
			this.Controls.Add(this.cmbWartBrutto);
			this.Controls.Add(this.lOpis6);
			this.Controls.Add(this.txtWartBrutto);
			this.Controls.Add(this.lOpis7);
			this.Controls.Add(this.txtPlatnosc);
			this.Controls.Add(this.lOpis8);
			this.Controls.Add(this.txtObslugaPlatnosci);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAnuluj);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFilter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Filtr";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Konstruktor formatki
		/// </summary>
		public frmFilter()
		{
			// Must run first, because the combo box and its operator items exist only after it.
			InitializeComponent();

			// Domyślny operator porównania wartości brutto: "="
			cmbWartBrutto.SelectedIndex = 0;
		}// frmFilter
	}
}
