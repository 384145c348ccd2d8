/*
 * Walks the user through a three-step account authorisation in one dialog. The steps are a name
 * with an Authorise button, then a PIN field with Next, then Connect or Cancel. The three panels
 * are stacked, and each case of ShowScreen shows one of them and hides the other two. One
 * TwitterSession in objAccount carries the consumer values and tokens from the Authorise handler
 * through Next to Connect, so those handlers are meant to run in that order. Connect stores the
 * name, the tokens and the typed PIN in the accounts file, then sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using pelsaTra;
using Twitterizer;

public sealed class AccountSetupForm : frmBase
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TextBox tb_name;
	private System.Windows.Forms.Label lbFirstTitle;
	private System.Windows.Forms.Label lbSecondTitle;
	private System.Windows.Forms.Label lbSecondInfo;
	private System.Windows.Forms.TextBox tbOauthAccess;
	private System.Windows.Forms.Label lbBack;
	private System.Windows.Forms.Label lbThirdInfo;
	private System.Windows.Forms.Label lbThirdTitle;
	private System.Windows.Forms.Label lbFirstInfo;
	private CPanelTextura panThirdScreen;
	private CPanelTextura panSecondScreen;
	private CPanelTextura panFirstScreen;
	private CBoton btAuthorise;
	private CBoton btNext;
	private CBoton btCancel;
	private CBoton btConnect;
	/// <summary>
	/// Filled by InitLanguage and shown in the message boxes of the Authorise and Next handlers, so
	/// InitLanguage must run before any of those clicks.
	/// </summary>
	private string msgConnectionError;
	private string msgInformation;
	private string msgInformationDetail;
	/// <summary>
	/// Shared by every step; ClearCredentials in InitReset and the catch in InitClickAuthorise are
	/// the places that empty it again.
	/// </summary>
	private TwitterSession objAccount = new TwitterSession();

	public AccountSetupForm()
	{
		InitializeComponent();

		// Must follow InitializeComponent, because it writes into controls that method creates,
		// replacing their designer texts with localized ones.
		this.InitLanguage();
		this.ShowScreen(PanelView.First);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null) {
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The three panels are docked to the top in order, and hidden ones take no space, so the
	/// visible step always sits at the top of pnApp.
	/// </summary>
	private void InitializeComponent()
	{
		this.tb_name = new System.Windows.Forms.TextBox();
		this.lbFirstInfo = new System.Windows.Forms.Label();
		this.lbFirstTitle = new System.Windows.Forms.Label();
		this.lbBack = new System.Windows.Forms.Label();
		this.lbSecondInfo = new System.Windows.Forms.Label();
		this.tbOauthAccess = new System.Windows.Forms.TextBox();
		this.lbSecondTitle = new System.Windows.Forms.Label();
		this.lbThirdInfo = new System.Windows.Forms.Label();
		this.lbThirdTitle = new System.Windows.Forms.Label();
		this.panFirstScreen = new CPanelTextura();
		this.btAuthorise = new CBoton();
		this.panSecondScreen = new CPanelTextura();
		this.btNext = new CBoton();
		this.panThirdScreen = new CPanelTextura();
		this.btCancel = new CBoton();
		this.btConnect = new CBoton();
		this.pnApp.SuspendLayout();
		this.panFirstScreen.SuspendLayout();
		this.panSecondScreen.SuspendLayout();
		this.panThirdScreen.SuspendLayout();
		this.SuspendLayout();
		// 
		// pnApp
		// 
		this.pnApp.Controls.Add(this.panThirdScreen);
		this.pnApp.Controls.Add(this.panSecondScreen);
		this.pnApp.Controls.Add(this.panFirstScreen);
		this.pnApp.Size = new System.Drawing.Size(515, 719);
		// 
		// tb_name
		// 
		this.tb_name.Font = new System.Drawing.Font(StringLookup.DecodeString(-1993582269), 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
		this.tb_name.Location = new System.Drawing.Point(61, 88);
		this.tb_name.Name = StringLookup.DecodeString(-1993586080);
		this.tb_name.Size = new System.Drawing.Size(246, 35);
		this.tb_name.TabIndex = 5;
		// 
		// lbFirstInfo
		// 
		this.lbFirstInfo.AutoSize = true;
		this.lbFirstInfo.BackColor = System.Drawing.Color.Transparent;
		this.lbFirstInfo.ForeColor = System.Drawing.Color.White;
		this.lbFirstInfo.Location = new System.Drawing.Point(48, 43);
		this.lbFirstInfo.Name = StringLookup.DecodeString(-1993586149);
		this.lbFirstInfo.Size = new System.Drawing.Size(287, 13);
		this.lbFirstInfo.TabIndex = 8;
		this.lbFirstInfo.Text = StringLookup.DecodeString(-1993586172);
		// 
		// lbFirstTitle
		// 
		this.lbFirstTitle.AutoSize = true;
		this.lbFirstTitle.BackColor = System.Drawing.Color.Transparent;
		this.lbFirstTitle.Font = new System.Drawing.Font(StringLookup.DecodeString(-1993581187), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
		this.lbFirstTitle.ForeColor = System.Drawing.Color.White;
		this.lbFirstTitle.Location = new System.Drawing.Point(41, 19);
		this.lbFirstTitle.Name = StringLookup.DecodeString(-1993585976);
		this.lbFirstTitle.Size = new System.Drawing.Size(373, 24);
		this.lbFirstTitle.TabIndex = 0;
		this.lbFirstTitle.Text = StringLookup.DecodeString(-1993585927);
		// 
		// lbBack
		// 
		this.lbBack.AutoSize = true;
		this.lbBack.BackColor = System.Drawing.Color.Transparent;
		this.lbBack.Font = new System.Drawing.Font(StringLookup.DecodeString(-1993581187), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
		this.lbBack.ForeColor = System.Drawing.Color.White;
		this.lbBack.Location = new System.Drawing.Point(279, 125);
		this.lbBack.Name = StringLookup.DecodeString(-1993586035);
		this.lbBack.Size = new System.Drawing.Size(224, 24);
		this.lbBack.TabIndex = 17;
		this.lbBack.Text = StringLookup.DecodeString(-1993585986);
		this.lbBack.Click += new System.EventHandler(this.InitClickBack);
		// 
		// lbSecondInfo
		// 
		this.lbSecondInfo.AutoSize = true;
		this.lbSecondInfo.BackColor = System.Drawing.Color.Transparent;
		this.lbSecondInfo.ForeColor = System.Drawing.Color.White;
		this.lbSecondInfo.Location = new System.Drawing.Point(26, 43);
		this.lbSecondInfo.Name = StringLookup.DecodeString(-1993585827);
		this.lbSecondInfo.Size = new System.Drawing.Size(446, 13);
		this.lbSecondInfo.TabIndex = 7;
		this.lbSecondInfo.Text = StringLookup.DecodeString(-1993585842);
		// 
		// tbOauthAccess
		// 
		this.tbOauthAccess.Font = new System.Drawing.Font(StringLookup.DecodeString(-1993582269), 18F);
		this.tbOauthAccess.Location = new System.Drawing.Point(101, 74);
		this.tbOauthAccess.Name = StringLookup.DecodeString(-1993585711);
		this.tbOauthAccess.Size = new System.Drawing.Size(186, 35);
		this.tbOauthAccess.TabIndex = 5;
		// 
		// lbSecondTitle
		// 
		this.lbSecondTitle.AutoSize = true;
		this.lbSecondTitle.BackColor = System.Drawing.Color.Transparent;
		this.lbSecondTitle.Font = new System.Drawing.Font(StringLookup.DecodeString(-1993581187), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
		this.lbSecondTitle.ForeColor = System.Drawing.Color.White;
		this.lbSecondTitle.Location = new System.Drawing.Point(19, 15);
		this.lbSecondTitle.Name = StringLookup.DecodeString(-1993585700);
		this.lbSecondTitle.Size = new System.Drawing.Size(197, 24);
		this.lbSecondTitle.TabIndex = 0;
		this.lbSecondTitle.Text = StringLookup.DecodeString(-1993585715);
		// 
		// lbThirdInfo
		// 
		this.lbThirdInfo.AutoSize = true;
		this.lbThirdInfo.BackColor = System.Drawing.Color.Transparent;
		this.lbThirdInfo.ForeColor = System.Drawing.Color.White;
		this.lbThirdInfo.Location = new System.Drawing.Point(98, 49);
		this.lbThirdInfo.Name = StringLookup.DecodeString(-1993585681);
		this.lbThirdInfo.Size = new System.Drawing.Size(337, 13);
		this.lbThirdInfo.TabIndex = 18;
		this.lbThirdInfo.Text = StringLookup.DecodeString(-1993585768);
		// 
		// lbThirdTitle
		// 
		this.lbThirdTitle.AutoSize = true;
		this.lbThirdTitle.BackColor = System.Drawing.Color.Transparent;
		this.lbThirdTitle.Font = new System.Drawing.Font(StringLookup.DecodeString(-1993581187), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
		this.lbThirdTitle.ForeColor = System.Drawing.Color.White;
		this.lbThirdTitle.Location = new System.Drawing.Point(68, 25);
		this.lbThirdTitle.Name = StringLookup.DecodeString(-1993585589);
		this.lbThirdTitle.Size = new System.Drawing.Size(396, 24);
		this.lbThirdTitle.TabIndex = 17;
		this.lbThirdTitle.Text = StringLookup.DecodeString(-1993585548);
		// 
		// panFirstScreen
		// 
		this.panFirstScreen.Controls.Add(this.btAuthorise);
		this.panFirstScreen.Controls.Add(this.lbFirstTitle);
		this.panFirstScreen.Controls.Add(this.lbFirstInfo);
		this.panFirstScreen.Controls.Add(this.tb_name);
		this.panFirstScreen.Dock = System.Windows.Forms.DockStyle.Top;
		this.panFirstScreen.Location = new System.Drawing.Point(0, 0);
		this.panFirstScreen.Name = StringLookup.DecodeString(-1993585655);
		this.panFirstScreen.Size = new System.Drawing.Size(515, 180);
		this.panFirstScreen.TabIndex = 0;
		// 
		// btAuthorise
		// 
		this.btAuthorise.ColorTexto = System.Drawing.Color.Black;
		this.btAuthorise.Fuente = new System.Drawing.Font(StringLookup.DecodeString(-1993582269), 10F, System.Drawing.FontStyle.Bold);
		this.btAuthorise.ImagenDesactivada = null;
		this.btAuthorise.ImagenOn = null;
		this.btAuthorise.ImagenPulsado = null;
		this.btAuthorise.ImagenRaton = null;
		this.btAuthorise.Location = new System.Drawing.Point(318, 88);
		this.btAuthorise.Name = StringLookup.DecodeString(-1993585604);
		this.btAuthorise.Seleccionado = false;
		this.btAuthorise.Size = new System.Drawing.Size(140, 28);
		this.btAuthorise.TabIndex = 10;
		this.btAuthorise.Text = StringLookup.DecodeString(-1993582257);
		this.btAuthorise.Texto = StringLookup.DecodeString(-1993585451);
		this.btAuthorise.Click += new System.EventHandler(this.InitClickAuthorise);
		// 
		// panSecondScreen
		// 
		this.panSecondScreen.Controls.Add(this.btNext);
		this.panSecondScreen.Controls.Add(this.lbSecondTitle);
		this.panSecondScreen.Controls.Add(this.lbBack);
		this.panSecondScreen.Controls.Add(this.tbOauthAccess);
		this.panSecondScreen.Controls.Add(this.lbSecondInfo);
		this.panSecondScreen.Dock = System.Windows.Forms.DockStyle.Top;
		this.panSecondScreen.Location = new System.Drawing.Point(0, 180);
		this.panSecondScreen.Name = StringLookup.DecodeString(-1993585461);
		this.panSecondScreen.Size = new System.Drawing.Size(515, 180);
		this.panSecondScreen.TabIndex = 1;
		// 
		// btNext
		// 
		this.btNext.ColorTexto = System.Drawing.Color.Black;
		this.btNext.Fuente = new System.Drawing.Font(StringLookup.DecodeString(-1993582269), 10F, System.Drawing.FontStyle.Bold);
		this.btNext.ImagenDesactivada = null;
		this.btNext.ImagenOn = null;
		this.btNext.ImagenPulsado = null;
		this.btNext.ImagenRaton = null;
		this.btNext.Location = new System.Drawing.Point(318, 74);
		this.btNext.Name = StringLookup.DecodeString(-1993585411);
		this.btNext.Seleccionado = false;
		this.btNext.Size = new System.Drawing.Size(140, 28);
		this.btNext.TabIndex = 18;
		this.btNext.Text = StringLookup.DecodeString(-1993585411);
		this.btNext.Texto = StringLookup.DecodeString(-1993585513);
		this.btNext.Click += new System.EventHandler(this.InitClickNext);
		// 
		// panThirdScreen
		// 
		this.panThirdScreen.Controls.Add(this.btCancel);
		this.panThirdScreen.Controls.Add(this.btConnect);
		this.panThirdScreen.Controls.Add(this.lbThirdInfo);
		this.panThirdScreen.Controls.Add(this.lbThirdTitle);
		this.panThirdScreen.Dock = System.Windows.Forms.DockStyle.Top;
		this.panThirdScreen.Location = new System.Drawing.Point(0, 360);
		this.panThirdScreen.Name = StringLookup.DecodeString(-1993585529);
		this.panThirdScreen.Size = new System.Drawing.Size(515, 180);
		this.panThirdScreen.TabIndex = 2;
		// 
		// btCancel
		// 
		this.btCancel.ColorTexto = System.Drawing.Color.Black;
		this.btCancel.Fuente = new System.Drawing.Font(StringLookup.DecodeString(-1993582269), 10F, System.Drawing.FontStyle.Bold);
		this.btCancel.ImagenDesactivada = null;
		this.btCancel.ImagenOn = null;
		this.btCancel.ImagenPulsado = null;
		this.btCancel.ImagenRaton = null;
		this.btCancel.Location = new System.Drawing.Point(283, 89);
		this.btCancel.Name = StringLookup.DecodeString(-1993585477);
		this.btCancel.Seleccionado = false;
		this.btCancel.Size = new System.Drawing.Size(125, 28);
		this.btCancel.TabIndex = 21;
		this.btCancel.Text = StringLookup.DecodeString(-1993585490);
		this.btCancel.Texto = StringLookup.DecodeString(-1993582329);
		this.btCancel.Click += new System.EventHandler(this.InitCancel);
		// 
		// btConnect
		// 
		this.btConnect.ColorTexto = System.Drawing.Color.Black;
		this.btConnect.Fuente = new System.Drawing.Font(StringLookup.DecodeString(-1993582269), 10F, System.Drawing.FontStyle.Bold);
		this.btConnect.ImagenDesactivada = null;
		this.btConnect.ImagenOn = null;
		this.btConnect.ImagenPulsado = null;
		this.btConnect.ImagenRaton = null;
		this.btConnect.Location = new System.Drawing.Point(124, 89);
		this.btConnect.Name = StringLookup.DecodeString(-1993585320);
		this.btConnect.Seleccionado = false;
		this.btConnect.Size = new System.Drawing.Size(124, 28);
		this.btConnect.TabIndex = 20;
		this.btConnect.Text = StringLookup.DecodeString(-1993582315);
		this.btConnect.Texto = StringLookup.DecodeString(-1993582229);
		this.btConnect.Click += new System.EventHandler(this.InitConnection);
		// 
		// AccountSetupForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.White;
		this.BotonMinimizar = false;
		this.BotonRestaurar = false;
		this.ClientSize = new System.Drawing.Size(515, 776);
		this.Name = StringLookup.DecodeString(-1993585332);
		this.ShowInTaskbar = false;
		this.SubTitulo = string.Empty;
		this.Text = StringLookup.DecodeString(-1993585305);
		this.Titulo = StringLookup.DecodeString(-1993585305);
		this.Load += new System.EventHandler(this.InitLoad);
		this.Controls.SetChildIndex(this.pnApp, 0);
		this.pnApp.ResumeLayout(false);
		this.panFirstScreen.ResumeLayout(false);
		this.panFirstScreen.PerformLayout();
		this.panSecondScreen.ResumeLayout(false);
		this.panSecondScreen.PerformLayout();
		this.panThirdScreen.ResumeLayout(false);
		this.panThirdScreen.PerformLayout();
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Guarda la cuenta en la configuración.
	/// </summary>
	private void InitAll(object sender, EventArgs e)
	{
		// Builds the same four-value entry as InitConnection, but adds it without first removing
		// an entry of the same name.
		var accounts = new NamedEntryDictionary(AppState.accountsFile);
		if (accounts.Existe())
			accounts.Cargar();
		var values = new ValueMap();
		values.Add(StringLookup.DecodeString(-1993582379), this.objAccount.GetAccessToken());
		values.Add(StringLookup.DecodeString(-1993585408), this.objAccount.GetRequestToken());
		values.Add(StringLookup.DecodeString(-1993582399), this.objAccount.GetTokenSecret());
		values.Add(StringLookup.DecodeString(-1993582345), this.tbOauthAccess.Text.Trim());
		accounts.Add(this.tb_name.Text, values);
		accounts.Guardar();
	}
	void TbQuitClick(object sender, EventArgs e)
	{
		base.DialogResult = DialogResult.Cancel;
	}

	/// <summary>
	/// Drops whatever tokens the session holds and starts the wizard over from the name screen.
	/// </summary>
	void InitReset(object sender, EventArgs e)
	{
		this.objAccount.ClearCredentials();
		ShowScreen(PanelView.First);
	}
	
	void InitClickBack(object sender, EventArgs e)
	{
		ShowScreen(PanelView.First);
	}
	
	void InitClickAuthorise(object sender, EventArgs e)
	{
		// These application-wide consumer values identify the program to the service; the user
		// supplies only the account name and, later, the PIN.
		string consumerKey = AppState.ConsumerKey;
		string consumerSecret = AppState.ConsumerSecret;
		try {
			// Consumer values must be set before GetAuthorizeUrl builds the request URL.
			this.objAccount.SetConsumerKey(consumerKey);
			this.objAccount.SetConsumerSecret(consumerSecret);
			string requestUrl = this.objAccount.GetAuthorizeUrl();
			// Pressing Cancel here leaves the user on the first screen with no browser opened,
			// though the consumer values stay set on the session.
			if (DialogResult.Cancel == MessageBox.Show(this, this.msgInformation + Environment.NewLine + this.msgInformationDetail, StringLookup.DecodeString(-1993585360), MessageBoxButtons.OKCancel)) {
			  return;
			}
			// The PIN screen is shown before the URL is opened, so the dialog is already waiting
			// for the PIN when the user returns from the browser.
			ShowScreen(PanelView.Second);
			// Hands the URL to the shell, which normally opens it in the default browser, where
			// the user approves access and receives the PIN.
			Process.Start (requestUrl);

		} catch (Exception ex) {
			// Clearing both values means a later attempt starts from empty consumer values, from
			// the first screen.
			this.objAccount.SetConsumerKey(string.Empty);
			this.objAccount.SetConsumerSecret(string.Empty);
			ShowScreen(PanelView.First);
			MessageBox.Show (this, this.msgConnectionError + Environment.NewLine + ex.Message, StringLookup.DecodeString(-1993585365), MessageBoxButtons.OK);
		}
	}
	
	/// <summary>
	/// The PIN is trimmed so stray spaces from copying do not reach SetTokens; the third screen
	/// appears only if that call returns without throwing.
	/// </summary>
	void InitClickNext(object sender, EventArgs e)
	{
		try {
			// Passes the request token and the typed PIN; a failure keeps the user on the second screen.
			this.objAccount.SetTokens(this.objAccount.GetRequestToken(), this.tbOauthAccess.Text.Trim());
			ShowScreen(PanelView.Third);
		} catch (Exception ex) {
			MessageBox.Show (this, this.msgConnectionError + Environment.NewLine + ex.Message, StringLookup.DecodeString(-1993585365), MessageBoxButtons.OK);
		}
	}
	
	void InitConnection(object sender, EventArgs e)
	{
		// On first use there is no file to load, so the dictionary starts empty and only this
		// account is saved.
		var accounts = new NamedEntryDictionary(AppState.accountsFile);
		if (accounts.Existe())
			accounts.Cargar();
		// Removing first means that setting up a name that already exists replaces its stored
		// values. The name is used as typed, while the PIN is trimmed.
		accounts.Remove(this.tb_name.Text);
		var values = new ValueMap();
		values.Add(StringLookup.DecodeString(-1993582379), this.objAccount.GetAccessToken());
		values.Add(StringLookup.DecodeString(-1993585408), this.objAccount.GetRequestToken());
		values.Add(StringLookup.DecodeString(-1993582399), this.objAccount.GetTokenSecret());
		values.Add(StringLookup.DecodeString(-1993582345), this.tbOauthAccess.Text.Trim());
		accounts.Add(this.tb_name.Text, values);
		accounts.Guardar();
		// When the form is shown with ShowDialog, setting DialogResult closes it and hands OK back
		// to the caller.
		base.DialogResult = DialogResult.OK;
	}
	
	void InitCancel(object sender, EventArgs e)
	{
		base.DialogResult = DialogResult.Cancel;
	}
	
	void InitLoad(object sender, EventArgs e)
	{
		// Centres on the primary screen with integer division; for example, a 1920x1080 screen and
		// a 515x237 form give (1405/2, 843/2) = (702, 421).
		Rectangle rec = Screen.PrimaryScreen.Bounds;
		this.Location = new Point((rec.Width - this.Width) / 2, (rec.Height - this.Height) / 2);
	}
	
	#region Tools
	/// <summary>
	/// A value outside the three cases leaves panel visibility unchanged, but the height and
	/// maximize settings below still apply.
	/// </summary>
	public void ShowScreen(PanelView vista)
	{
		switch (vista) {
			case PanelView.First:
				this.ShowFirstScreen();
				break;
			case PanelView.Second:
				this.ShowSecondScreen();
				break;
			case PanelView.Third:
				this.ShowThirdScreen();
				break;
		}
		// Shrinks the form from its designed client height of 776 to 237, whichever step is shown.
		this.Height = 237;
		this.MaximizeBox = false;
	}
	
	void ShowFirstScreen()
	{
		this.panFirstScreen.Visible = true;
		this.panSecondScreen.Visible = false;
		this.panThirdScreen.Visible = false;
	}
	
	void ShowSecondScreen()
	{
		this.panFirstScreen.Visible = false;
		this.panSecondScreen.Visible = true;
		this.panThirdScreen.Visible = false;
	}
	
	void ShowThirdScreen()
	{
		this.panFirstScreen.Visible = false;
		this.panSecondScreen.Visible = false;
		this.panThirdScreen.Visible = true;
	}
	
	void InitLanguage()
	{
		this.Titulo = Localizer.Resources.GetString(StringLookup.DecodeString(-1993585188));
		this.lbFirstTitle.Text = Localizer.Resources.GetString(StringLookup.DecodeString(-1993585976));
		this.lbFirstInfo.Text = Localizer.Resources.GetString(StringLookup.DecodeString(-1993586149));
		this.btAuthorise.Texto = Localizer.Resources.GetString(StringLookup.DecodeString(-1993585153));
		this.lbSecondTitle.Text = Localizer.Resources.GetString(StringLookup.DecodeString(-1993585700));
		this.lbSecondInfo.Text = Localizer.Resources.GetString(StringLookup.DecodeString(-1993585827));
		this.btNext.Texto = Localizer.Resources.GetString(StringLookup.DecodeString(-1993585170));
		this.lbBack.Text = Localizer.Resources.GetString(StringLookup.DecodeString(-1993586035));
		this.lbThirdTitle.Text = Localizer.Resources.GetString(StringLookup.DecodeString(-1993585589));
		this.lbThirdInfo.Text = Localizer.Resources.GetString(StringLookup.DecodeString(-1993585681));
		this.btConnect.Texto = Localizer.Resources.GetString(StringLookup.DecodeString(-1993582215));
		this.btCancel.Texto = Localizer.Resources.GetString(StringLookup.DecodeString(-1993581707));
		this.msgConnectionError = Localizer.Resources.GetString(StringLookup.DecodeString(-1993585250));
		this.msgInformation = Localizer.Resources.GetString(StringLookup.DecodeString(-1993585221));
		this.msgInformationDetail = Localizer.Resources.GetString(StringLookup.DecodeString(-1993585235));
		// Repaints so the new texts appear at once instead of at the next paint.
		this.Refresh();
	}
	#endregion
	
}
