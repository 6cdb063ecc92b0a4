/*
 * Supplies this driver's LAN settings screens and the factory that creates them. PortLANControl
 * edits the local port, timeout, retry count, send wait and an auto-allocation checkbox under
 * "[lan],..." keys. MachineLANControl edits model, destination IP address and destination port
 * under "[node],..." keys. Each control's DoDataExchange runs its field helpers in a fixed order,
 * with bSave choosing the direction (false when reading data into the screen). Numeric helpers
 * keep the last accepted value in a decimal field and push it back into the control when the entry
 * is too long or out of range. DriverProperty picks a control by group name, attaches the driver's
 * APIs, and reuses those controls to build summaries.
 */
namespace ComSystem.Drivers.CYLALIO_LETH
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using ComSystem.BaseClasses.EditDriver;

    /// <summary>
    /// Local-port settings screen; its controls come from the base class and are fetched by name
    /// through ControlGet, so the names used here must match the base layout.
    /// </summary>
    public class PortLANControl : ComSystem.BaseClasses.EditDriver.PortLANControl
    {
        /// <summary>
        /// Fallback for the send-wait field; with no initializer it starts at 0 until the first
        /// exchange stores a value.
        /// </summary>
        decimal decTxWaitOldVal;
        /// <summary>
        /// Starting fallbacks for timeout (10), retry (2) and local port (1), used until a
        /// DoDataExchange call records the control's actual value.
        /// </summary>
        private decimal decTimeoutOldVal = 10;
        private decimal decRetryOldVal = 2;
        private decimal decMyPortOldVal = 1;
		private System.ComponentModel.Container components = null;

		public PortLANControl()
		{
			//Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();

			//使用可能なItemを指定する
			TcpMode = enMode.disable;
			UdpMode = enMode.disable;

			//初期化
			NumericUpDown udPort = (NumericUpDown)ControlGet("udMyPort");
			// Bounds the spinner to 1024–65535, which is narrower than the 1–65535 text check in
			// SetMyPortNo; a NumericUpDown keeps Value within Minimum and Maximum.
			udPort.Minimum = 1024;
			udPort.Maximum = 65535;
			Button bnDefault = (Button)this.ControlGet("bnDefault");
			// Pins the default button to the bottom-right corner using the Size loaded by
			// InitializeComponent, so this must run after that call.
			bnDefault.Location = new Point(this.Size.Width - bnDefault.Size.Width, this.Size.Height - bnDefault.Size.Height);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit dispose releases the designer container; the base class is disposed
			// in both cases.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new System.Resources.ResourceManager(typeof(ComSystem.Drivers.CYLALIO_LETH.PortLANControl));
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PortLANControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
		#endregion


		/// <summary>
		/// The helpers run in this order (port, timeout, retry, send wait, auto-allocation), and
		/// each reads or writes its own key, so none depends on another; the result is always 0.
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
            SetMyPortNo(bSave);
            SetTimeout(bSave);
            SetRetry(bSave);
            SetTxWait(bSave);
            CheckPortAuto(bSave);

			return 0;
		}
        /// <summary>ポートの自動退避条件を操作
        /// 
        /// bSaveがTrueの場合は、未入力時に入力を促す
        /// 値が異常場合は値のデフォルト値を入力値にする
        /// bSaveがFalseの場合は、値のデフォルト値をデフォルト値として表示
        /// 
        /// </summary>
        /// <param name="bSave">データを読み込むときはFalseを設定</param>
        private void CheckPortAuto(bool bSave)
        {
            CheckBox box = (CheckBox)ControlGet("chAutoAlloc");
            //値をドライバに保存する
            DDX_Check(bSave, box, String.Format("[lan],{0}", "portauto"));
        }
        /// <summary>自局ポート番号の操作
        /// 
        /// bSaveがTrueの場合は、未入力時に入力を促す
        /// コントロール上の値が異常場合は値のデフォルト値を入力値にする
        /// bSaveがFalseの場合は、値のデフォルト値をデフォルト値として表示
        /// 
        /// </summary>
        /// <param name="bSave">データを読み込むときはFalseを設定</param>
        private void SetMyPortNo(bool bSave)
        {
            // Range check runs before DDX_Text, so the value that gets saved is already corrected;
            // e.g. text "70000" is 5 characters, parses to 70000 > 65535, and on save is replaced
            // by the previous value.
            NumericUpDown ud = (NumericUpDown)ControlGet("udMyPort");
            //最大値は「65535」になる
            if (ud.Text.Length <= 5)
            {
                // A failed parse (empty text, letters) becomes ulong.MaxValue so that it falls
                // into the out-of-range branch below.
                ulong val;
                if (!ulong.TryParse(ud.Text, out val)) val = ulong.MaxValue;
                if (bSave)
                {
                    //1から65535の範囲を入力しているか
                    if (val < 1 || val > 65535)
                    {
                        ud.Text = decMyPortOldVal.ToString();
                        ud.Value = decMyPortOldVal;
                    }
                }
            }
            else
            {
                // Text longer than 5 characters is reset to the previous value whether saving or
                // loading, e.g. "123456" becomes the last stored port.
                ud.Text = decMyPortOldVal.ToString();
                ud.Value = decMyPortOldVal;
            }
            //値をドライバに保存する
            DDX_Text(bSave, ud, String.Format("[lan],{0}", "myport"));
            // Whatever the control now holds becomes the fallback for the next exchange, including
            // a value just read from the driver.
            decMyPortOldVal = ud.Value;
        }
        /// <summary>タイムアウトの操作
        /// 
        /// bSaveがTrueの場合は、未入力時に入力を促す
        /// コントロール上の値が異常場合は値のデフォルト値を入力値にする
        /// bSaveがFalseの場合は、値のデフォルト値をデフォルト値として表示
        /// 
        /// </summary>
        /// <param name="bSave">データを読み込むときはFalseを設定</param>
        private void SetTimeout(bool bSave)
        {
            // Same scheme as the port with a 3-character limit and range 1–127; e.g. "200" on save
            // reverts to the last value (10 before any exchange), while "1000" reverts even when
            // loading.
            NumericUpDown ud = (NumericUpDown)ControlGet("udTimeout");
            if (ud.Text.Length <= 3)
            {
                uint val;
                if (!uint.TryParse(ud.Text, out val)) val = uint.MaxValue;
                if (bSave)
                {
                    //1から127の範囲を入力しているか
                    if (val < 1 || val > 127)
                    {
                        ud.Text = decTimeoutOldVal.ToString();
                        ud.Value = decTimeoutOldVal;
                    }
                }
            }
            else
            {
                    ud.Text = decTimeoutOldVal.ToString();
                    ud.Value = decTimeoutOldVal;
            }
            //値をドライバに保存する
            DDX_Text(bSave, ud, String.Format("[lan],{0}", "timeout"));
            // Records the timeout now shown as the fallback for the next call.
            decTimeoutOldVal = ud.Value;
        }

        /// <summary>リトライ回数の操作
        /// 
        /// bSaveがTrueの場合は、未入力時に入力を促す
        /// コントロール上の値が異常場合は値のデフォルト値を入力値にする
        /// bSaveがFalseの場合は、値のデフォルト値をデフォルト値として表示
        /// 
        /// </summary>
        /// <param name="bSave">データを読み込むときはFalseを設定</param>
        private void SetRetry(bool bSave)
        {
            // Retry count uses a 3-character limit and upper bound 255; e.g. "300" on save reverts
            // to the last value, 2 at first; unparsable text becomes uint.MaxValue and also
            // reverts.
            NumericUpDown ud = (NumericUpDown)ControlGet("udRetry");
            if (ud.Text.Length <= 3)
            {
                uint val;
                if (!uint.TryParse(ud.Text, out val)) val = uint.MaxValue;
                if (bSave)
                {
                    //0から255の範囲を入力しているか
                    if (val < 0 || val > 255)
                    {
                        ud.Text = decRetryOldVal.ToString();
                        ud.Value = decRetryOldVal;
                    }
                }
            }
            else
            {
                ud.Text = decRetryOldVal.ToString();
                ud.Value = decRetryOldVal;
            }
            //値をドライバに保存する
            DDX_Text(bSave, ud, String.Format("[lan],{0}", "retry"));
            // Records the retry count now shown as the fallback for the next call.
            decRetryOldVal = ud.Value;
        }

        /// <summary>送信待ち時間の操作
        /// 
        /// bSaveがTrueの場合は、未入力時に入力を促す
        /// コントロール上の値が異常場合は値のデフォルト値を入力値にする
        /// bSaveがFalseの場合は、値のデフォルト値をデフォルト値として表示
        /// 
        /// </summary>
        /// <param name="bSave">データを読み込むときはFalseを設定</param>
        private void SetTxWait(bool bSave)
        {
            // Send wait follows the retry scheme (3 characters, upper bound 255); its fallback
            // starts at 0 rather than a set default.
            NumericUpDown ud = (NumericUpDown)ControlGet("udTxWait");
            if (ud.Text.Length <= 3)
            {
                uint val;
                if (!uint.TryParse(ud.Text, out val)) val = uint.MaxValue;
                if (bSave)
                {
                    //0から255の範囲を入力しているか
                    if (val < 0 || val > 255)
                    {
                        ud.Text = decTxWaitOldVal.ToString();
                        ud.Value = decTxWaitOldVal;
                    }
                }
            }
            else
            {
                ud.Text = decTxWaitOldVal.ToString();
                ud.Value = decTxWaitOldVal;
            }

            //値をドライバに保存する
            DDX_Text(bSave, ud, String.Format("[lan],{0}", "txwait"));
            // Records the send wait now shown as the fallback for the next call.
            decTxWaitOldVal = ud.Value;
        }
    }
    /// <summary>駆動装置　ネットワーク設定ウィンドウ
    /// 
    /// 
    /// </summary>
    public class MachineLANControl : ComSystem.BaseClasses.EditDriver.DriverControl
    {
        /// <summary>
        /// Fallback for the destination port; starts at 0 and is replaced after every exchange.
        /// </summary>
        private decimal decDestPortNoOldVal;
        private NumericUpDown udDestPortNo;
        private Label lbDestPortNo;
        private Label lbDestIpAddr;
        private IPControl ipControl;
        /// <summary>
        /// Public, unlike the other designer fields; its Click handler writes default values.
        /// </summary>
        public Button bnDefault;
        private Label lbModel;
        private ComboBox cmbSeries;
        private Label lbNotes;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Sets the group name, registers label texts under the same keys the exchange helpers use,
        /// drops the first of the five designer combo items (leaving four), and attaches the IP key
        /// filter.
        /// </summary>
        public MachineLANControl()
        {
            //Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();

            //変数の初期化
            Group = "guimachinelan";
            //グループ名称登録
            m_TitleTbl[string.Format("[node],{0}", "model")] = lbModel.Text;
            // Title entries for IP address and port, keyed exactly as in SetDestIpAddress and
            // SetDestPortNo.
            m_TitleTbl[string.Format("[node],{0}", "ipaddress")] = lbDestIpAddr.Text;
            m_TitleTbl[string.Format("[node],{0}", "portno")] = lbDestPortNo.Text;
            //コンボボックス初期化
            cmbSeries.Items.RemoveAt(0);
            //IPアドレスの入力制限
            ipControl.KeyPress += new KeyPressEventHandler(txDestIpAddress_KeyPress);
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // As in PortLANControl, the container is released only on an explicit dispose.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new System.Resources.ResourceManager(typeof(ComSystem.Drivers.CYLALIO_LETH.MachineLANControl));
            this.udDestPortNo = new System.Windows.Forms.NumericUpDown();
            this.lbDestPortNo = new System.Windows.Forms.Label();
            this.lbDestIpAddr = new System.Windows.Forms.Label();
            this.ipControl = new ComSystem.BaseClasses.EditDriver.IPControl();
            this.bnDefault = new System.Windows.Forms.Button();
            this.lbModel = new System.Windows.Forms.Label();
            this.cmbSeries = new System.Windows.Forms.ComboBox();
            this.lbNotes = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.udDestPortNo)).BeginInit();
            this.SuspendLayout();
            // 
            // udDestPortNo
            // 
            this.udDestPortNo.AccessibleDescription = ((string)(resources.GetObject("udDestPortNo.AccessibleDescription")));
            this.udDestPortNo.AccessibleName = ((string)(resources.GetObject("udDestPortNo.AccessibleName")));
            this.udDestPortNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udDestPortNo.Anchor")));
            this.udDestPortNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udDestPortNo.Dock")));
            this.udDestPortNo.Enabled = ((bool)(resources.GetObject("udDestPortNo.Enabled")));
            this.udDestPortNo.Font = ((System.Drawing.Font)(resources.GetObject("udDestPortNo.Font")));
            this.udDestPortNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udDestPortNo.ImeMode")));
            this.udDestPortNo.Location = ((System.Drawing.Point)(resources.GetObject("udDestPortNo.Location")));
            this.udDestPortNo.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.udDestPortNo.Minimum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.udDestPortNo.Name = "udDestPortNo";
            this.udDestPortNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udDestPortNo.RightToLeft")));
            this.udDestPortNo.Size = ((System.Drawing.Size)(resources.GetObject("udDestPortNo.Size")));
            this.udDestPortNo.TabIndex = ((int)(resources.GetObject("udDestPortNo.TabIndex")));
            this.udDestPortNo.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udDestPortNo.TextAlign")));
            this.udDestPortNo.ThousandsSeparator = ((bool)(resources.GetObject("udDestPortNo.ThousandsSeparator")));
            this.udDestPortNo.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udDestPortNo.UpDownAlign")));
            this.udDestPortNo.Value = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.udDestPortNo.Visible = ((bool)(resources.GetObject("udDestPortNo.Visible")));
            // 
            // lbDestPortNo
            // 
            this.lbDestPortNo.AccessibleDescription = ((string)(resources.GetObject("lbDestPortNo.AccessibleDescription")));
            this.lbDestPortNo.AccessibleName = ((string)(resources.GetObject("lbDestPortNo.AccessibleName")));
            this.lbDestPortNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDestPortNo.Anchor")));
            this.lbDestPortNo.AutoSize = ((bool)(resources.GetObject("lbDestPortNo.AutoSize")));
            this.lbDestPortNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDestPortNo.Dock")));
            this.lbDestPortNo.Enabled = ((bool)(resources.GetObject("lbDestPortNo.Enabled")));
            this.lbDestPortNo.Font = ((System.Drawing.Font)(resources.GetObject("lbDestPortNo.Font")));
            this.lbDestPortNo.Image = ((System.Drawing.Image)(resources.GetObject("lbDestPortNo.Image")));
            this.lbDestPortNo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDestPortNo.ImageAlign")));
            this.lbDestPortNo.ImageIndex = ((int)(resources.GetObject("lbDestPortNo.ImageIndex")));
            this.lbDestPortNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDestPortNo.ImeMode")));
            this.lbDestPortNo.Location = ((System.Drawing.Point)(resources.GetObject("lbDestPortNo.Location")));
            this.lbDestPortNo.Name = "lbDestPortNo";
            this.lbDestPortNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDestPortNo.RightToLeft")));
            this.lbDestPortNo.Size = ((System.Drawing.Size)(resources.GetObject("lbDestPortNo.Size")));
            this.lbDestPortNo.TabIndex = ((int)(resources.GetObject("lbDestPortNo.TabIndex")));
            this.lbDestPortNo.Text = resources.GetString("lbDestPortNo.Text");
            this.lbDestPortNo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDestPortNo.TextAlign")));
            this.lbDestPortNo.Visible = ((bool)(resources.GetObject("lbDestPortNo.Visible")));
            // 
            // lbDestIpAddr
            // 
            this.lbDestIpAddr.AccessibleDescription = ((string)(resources.GetObject("lbDestIpAddr.AccessibleDescription")));
            this.lbDestIpAddr.AccessibleName = ((string)(resources.GetObject("lbDestIpAddr.AccessibleName")));
            this.lbDestIpAddr.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDestIpAddr.Anchor")));
            this.lbDestIpAddr.AutoSize = ((bool)(resources.GetObject("lbDestIpAddr.AutoSize")));
            this.lbDestIpAddr.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDestIpAddr.Dock")));
            this.lbDestIpAddr.Enabled = ((bool)(resources.GetObject("lbDestIpAddr.Enabled")));
            this.lbDestIpAddr.Font = ((System.Drawing.Font)(resources.GetObject("lbDestIpAddr.Font")));
            this.lbDestIpAddr.Image = ((System.Drawing.Image)(resources.GetObject("lbDestIpAddr.Image")));
            this.lbDestIpAddr.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDestIpAddr.ImageAlign")));
            this.lbDestIpAddr.ImageIndex = ((int)(resources.GetObject("lbDestIpAddr.ImageIndex")));
            this.lbDestIpAddr.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDestIpAddr.ImeMode")));
            this.lbDestIpAddr.Location = ((System.Drawing.Point)(resources.GetObject("lbDestIpAddr.Location")));
            this.lbDestIpAddr.Name = "lbDestIpAddr";
            this.lbDestIpAddr.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDestIpAddr.RightToLeft")));
            this.lbDestIpAddr.Size = ((System.Drawing.Size)(resources.GetObject("lbDestIpAddr.Size")));
            this.lbDestIpAddr.TabIndex = ((int)(resources.GetObject("lbDestIpAddr.TabIndex")));
            this.lbDestIpAddr.Text = resources.GetString("lbDestIpAddr.Text");
            this.lbDestIpAddr.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDestIpAddr.TextAlign")));
            this.lbDestIpAddr.Visible = ((bool)(resources.GetObject("lbDestIpAddr.Visible")));
            // 
            // ipControl
            // 
            this.ipControl.AccessibleDescription = ((string)(resources.GetObject("ipControl.AccessibleDescription")));
            this.ipControl.AccessibleName = ((string)(resources.GetObject("ipControl.AccessibleName")));
            this.ipControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ipControl.Anchor")));
            this.ipControl.AutoScroll = ((bool)(resources.GetObject("ipControl.AutoScroll")));
            this.ipControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ipControl.AutoScrollMargin")));
            this.ipControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ipControl.AutoScrollMinSize")));
            this.ipControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ipControl.BackgroundImage")));
            this.ipControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ipControl.Dock")));
            this.ipControl.Enabled = ((bool)(resources.GetObject("ipControl.Enabled")));
            this.ipControl.Font = ((System.Drawing.Font)(resources.GetObject("ipControl.Font")));
            this.ipControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ipControl.ImeMode")));
            this.ipControl.Location = ((System.Drawing.Point)(resources.GetObject("ipControl.Location")));
            this.ipControl.Name = "ipControl";
            this.ipControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ipControl.RightToLeft")));
            this.ipControl.Size = ((System.Drawing.Size)(resources.GetObject("ipControl.Size")));
            this.ipControl.TabIndex = ((int)(resources.GetObject("ipControl.TabIndex")));
            this.ipControl.Visible = ((bool)(resources.GetObject("ipControl.Visible")));
            // 
            // bnDefault
            // 
            this.bnDefault.AccessibleDescription = ((string)(resources.GetObject("bnDefault.AccessibleDescription")));
            this.bnDefault.AccessibleName = ((string)(resources.GetObject("bnDefault.AccessibleName")));
            this.bnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnDefault.Anchor")));
            this.bnDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnDefault.BackgroundImage")));
            this.bnDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnDefault.Dock")));
            this.bnDefault.Enabled = ((bool)(resources.GetObject("bnDefault.Enabled")));
            this.bnDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnDefault.FlatStyle")));
            this.bnDefault.Font = ((System.Drawing.Font)(resources.GetObject("bnDefault.Font")));
            this.bnDefault.Image = ((System.Drawing.Image)(resources.GetObject("bnDefault.Image")));
            this.bnDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnDefault.ImageAlign")));
            this.bnDefault.ImageIndex = ((int)(resources.GetObject("bnDefault.ImageIndex")));
            this.bnDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnDefault.ImeMode")));
            this.bnDefault.Location = ((System.Drawing.Point)(resources.GetObject("bnDefault.Location")));
            this.bnDefault.Name = "bnDefault";
            this.bnDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnDefault.RightToLeft")));
            this.bnDefault.Size = ((System.Drawing.Size)(resources.GetObject("bnDefault.Size")));
            this.bnDefault.TabIndex = ((int)(resources.GetObject("bnDefault.TabIndex")));
            this.bnDefault.Text = resources.GetString("bnDefault.Text");
            this.bnDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnDefault.TextAlign")));
            this.bnDefault.Visible = ((bool)(resources.GetObject("bnDefault.Visible")));
            this.bnDefault.Click += new System.EventHandler(this.bnDefault_Click);
            // 
            // lbModel
            // 
            this.lbModel.AccessibleDescription = ((string)(resources.GetObject("lbModel.AccessibleDescription")));
            this.lbModel.AccessibleName = ((string)(resources.GetObject("lbModel.AccessibleName")));
            this.lbModel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbModel.Anchor")));
            this.lbModel.AutoSize = ((bool)(resources.GetObject("lbModel.AutoSize")));
            this.lbModel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbModel.Dock")));
            this.lbModel.Enabled = ((bool)(resources.GetObject("lbModel.Enabled")));
            this.lbModel.Font = ((System.Drawing.Font)(resources.GetObject("lbModel.Font")));
            this.lbModel.Image = ((System.Drawing.Image)(resources.GetObject("lbModel.Image")));
            this.lbModel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbModel.ImageAlign")));
            this.lbModel.ImageIndex = ((int)(resources.GetObject("lbModel.ImageIndex")));
            this.lbModel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbModel.ImeMode")));
            this.lbModel.Location = ((System.Drawing.Point)(resources.GetObject("lbModel.Location")));
            this.lbModel.Name = "lbModel";
            this.lbModel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbModel.RightToLeft")));
            this.lbModel.Size = ((System.Drawing.Size)(resources.GetObject("lbModel.Size")));
            this.lbModel.TabIndex = ((int)(resources.GetObject("lbModel.TabIndex")));
            this.lbModel.Text = resources.GetString("lbModel.Text");
            this.lbModel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbModel.TextAlign")));
            this.lbModel.Visible = ((bool)(resources.GetObject("lbModel.Visible")));
            // 
            // cmbSeries
            // 
            this.cmbSeries.AccessibleDescription = ((string)(resources.GetObject("cmbSeries.AccessibleDescription")));
            this.cmbSeries.AccessibleName = ((string)(resources.GetObject("cmbSeries.AccessibleName")));
            this.cmbSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbSeries.Anchor")));
            this.cmbSeries.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbSeries.BackgroundImage")));
            this.cmbSeries.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbSeries.Dock")));
            this.cmbSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSeries.Enabled = ((bool)(resources.GetObject("cmbSeries.Enabled")));
            this.cmbSeries.Font = ((System.Drawing.Font)(resources.GetObject("cmbSeries.Font")));
            this.cmbSeries.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbSeries.ImeMode")));
            this.cmbSeries.IntegralHeight = ((bool)(resources.GetObject("cmbSeries.IntegralHeight")));
            this.cmbSeries.ItemHeight = ((int)(resources.GetObject("cmbSeries.ItemHeight")));
            this.cmbSeries.Items.AddRange(new object[] {
            resources.GetString("cmbSeries.Items"),
            resources.GetString("cmbSeries.Items1"),
            resources.GetString("cmbSeries.Items2"),
            resources.GetString("cmbSeries.Items3"),
            resources.GetString("cmbSeries.Items4")});
            this.cmbSeries.Location = ((System.Drawing.Point)(resources.GetObject("cmbSeries.Location")));
            this.cmbSeries.MaxDropDownItems = ((int)(resources.GetObject("cmbSeries.MaxDropDownItems")));
            this.cmbSeries.MaxLength = ((int)(resources.GetObject("cmbSeries.MaxLength")));
            this.cmbSeries.Name = "cmbSeries";
            this.cmbSeries.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbSeries.RightToLeft")));
            this.cmbSeries.Size = ((System.Drawing.Size)(resources.GetObject("cmbSeries.Size")));
            this.cmbSeries.TabIndex = ((int)(resources.GetObject("cmbSeries.TabIndex")));
            this.cmbSeries.Text = resources.GetString("cmbSeries.Text");
            this.cmbSeries.Visible = ((bool)(resources.GetObject("cmbSeries.Visible")));
            // 
            // lbNotes
            // 
            this.lbNotes.AccessibleDescription = ((string)(resources.GetObject("lbNotes.AccessibleDescription")));
            this.lbNotes.AccessibleName = ((string)(resources.GetObject("lbNotes.AccessibleName")));
            this.lbNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbNotes.Anchor")));
            this.lbNotes.AutoSize = ((bool)(resources.GetObject("lbNotes.AutoSize")));
            this.lbNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbNotes.Dock")));
            this.lbNotes.Enabled = ((bool)(resources.GetObject("lbNotes.Enabled")));
            this.lbNotes.Font = ((System.Drawing.Font)(resources.GetObject("lbNotes.Font")));
            this.lbNotes.Image = ((System.Drawing.Image)(resources.GetObject("lbNotes.Image")));
            this.lbNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNotes.ImageAlign")));
            this.lbNotes.ImageIndex = ((int)(resources.GetObject("lbNotes.ImageIndex")));
            this.lbNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbNotes.ImeMode")));
            this.lbNotes.Location = ((System.Drawing.Point)(resources.GetObject("lbNotes.Location")));
            this.lbNotes.Name = "lbNotes";
            this.lbNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbNotes.RightToLeft")));
            this.lbNotes.Size = ((System.Drawing.Size)(resources.GetObject("lbNotes.Size")));
            this.lbNotes.TabIndex = ((int)(resources.GetObject("lbNotes.TabIndex")));
            this.lbNotes.Text = resources.GetString("lbNotes.Text");
            this.lbNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNotes.TextAlign")));
            this.lbNotes.Visible = ((bool)(resources.GetObject("lbNotes.Visible")));
            // 
            // MachineLANControl
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lbNotes);
            this.Controls.Add(this.cmbSeries);
            this.Controls.Add(this.lbModel);
            this.Controls.Add(this.ipControl);
            this.Controls.Add(this.udDestPortNo);
            this.Controls.Add(this.lbDestPortNo);
            this.Controls.Add(this.lbDestIpAddr);
            this.Controls.Add(this.bnDefault);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MachineLANControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            ((System.ComponentModel.ISupportInitialize)(this.udDestPortNo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>画面の入力とドライバ情報の表示を制御する
        /// trueならば、ドライバ情報を入力値で更新する。
        /// falseならば、ドライバ情報を画面に表示する。
        /// </summary>
        /// <param name="bSave"></param>
        /// <returns></returns>
        public override uint DoDataExchange(bool bSave)
        {
            // Model, then IP address, then port; each touches its own "[node]" key, and the result
            // is always 0.
            SetModel(bSave);
            SetDestIpAddress(bSave);
            SetDestPortNo(bSave);

            return 0;
        }
        /// <summary>機種選択処理
        /// 
        /// bSaveがTrueの場合は、未入力時に入力を促す
        /// コントロール上の値が異常場合は値のデフォルト値を入力値にする
        /// bSaveがFalseの場合は、値のデフォルト値をデフォルト値として表示
        /// 
        /// </summary>
        /// <param name="bSave">データを読み込むときはFalseを設定</param>
        private void SetModel(bool bSave)
        {
            // The value array has four entries, the same count as the combo items left after the
            // constructor removes the first one.
            DDX_Combo(bSave, cmbSeries, string.Format("[node],{0}", "model"), new string[]{"4","0","1","2"});
        }
        /// <summary>IPアドレス表示列の再表示
        /// 
        /// bSaveがTrueの場合は、未入力時に入力を促す
        /// bSaveがFalseの場合は、値をコントロールに表示
        /// </summary>
        /// <param name="bSave">データを読み込むときはFalseを設定</param>
        private void SetDestIpAddress(bool bSave)
        {
            // The IP text goes through DDX_Text unchanged; input is limited only by the key filter
            // hooked up in the constructor.
            DDX_Text(bSave, this.ipControl, string.Format("[node],{0}", "ipaddress"));
        }
        /// <summary>ポート番号表示列の再表示
        /// 
        /// bSaveがTrueの場合は、未入力時に入力を促す
        /// コントロール上の値が異常場合は値のデフォルト値を入力値にする
        /// bSaveがFalseの場合は、値をコントロールに表示
        /// </summary>
        /// <param name="bSave">データを読み込むときはFalseを設定</param>
        private void SetDestPortNo(bool bSave)
        {
            // Same scheme as SetMyPortNo (5 characters, 1–65535); the designer limits this spinner
            // to 1024–65535 with an initial Value of 1024.
            if (udDestPortNo.Text.Length <= 5)
            {
                ulong val;
                // Non-numeric or empty text becomes ulong.MaxValue so that saving reverts it to
                // the previous port.
                if (!ulong.TryParse(udDestPortNo.Text, out val)) val = ulong.MaxValue;
                if (bSave)
                {
                    //1から65535の範囲を入力しているか
                    if (val < 1 || val > 65535)
                    {
                        udDestPortNo.Text = decDestPortNoOldVal.ToString();
                        udDestPortNo.Value = decDestPortNoOldVal;
                    }
                }
            }
            else
            {
                udDestPortNo.Text = decDestPortNoOldVal.ToString();
                udDestPortNo.Value = decDestPortNoOldVal;
            }
            //値をドライバに保存する
            DDX_Text(bSave, udDestPortNo, string.Format("[node],{0}", "portno"));
            // The shown port becomes the fallback for the next exchange.
            decDestPortNoOldVal = udDestPortNo.Value;
        }

        /// <summary>IPアドレス行の設定を制限する
        /// 
        /// キー押下イベントが、0から9,'.',バックスペースの場合のみハンドルする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txDestIpAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits pass straight through; any other character is checked against the two extra
            // allowed keys.
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != '.' && e.KeyChar != (char)Keys.Back)
                {
                    // Marking the event handled suppresses the character, e.g. 'a' or ':' never
                    // reaches the IP field, while '.' and Backspace do.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Default values are written through the base class's SetDefaultValue with true.
        /// </summary>
        private void bnDefault_Click(object sender, System.EventArgs e)
        {
            //デフォルト値を書き込み
            SetDefaultValue(true);
        }
    }
    /// <summary>
    /// Factory and property source for this driver's settings screens.
    /// </summary>
    public class DriverProperty : ComSystem.BaseClasses.EditDriver.DriverProperty
    {
        public DriverProperty()
        {
        }
        #region Member

        /// <summary>ドライバGUIオブジェクトの生成と返却
        /// </summary>
        /// <param name="DriverID"></param>
        /// <param name="Group"></param>
        /// <returns></returns>
        public override IDriverControl NewGUI(uint DriverID, string Group)
        {
            //生成ドライバ
            IDriverControl ctrl=null;

            {
                // Group names are compared exactly; the three device groups all get a plain
                // DeviceControl.
                if (Group == "guiportlan")
                {
                    //ここから、具体的な子供ウィンドウの紐つけ作業を始める。
                    ctrl = new PortLANControl();
                }
                else if (Group == "guimachinelan")
                {
                    //ここから、具体的な子供ウィンドウの紐つけ作業を始める。
                    ctrl = new MachineLANControl();
                }
                else if (Group == "guibitdevice")
                {
                    //デバイスSRGの割り当て
                    ctrl = new DeviceControl();
                }
                else if (Group == "guiworddevice")
                {
                    //デバイスDRGの割り当て
                    ctrl = new DeviceControl();
                }
                else if (Group == "guidsystemdevice")
                {
                    //デバイスシステムデータエリアの割り当て
                    ctrl = new DeviceControl();
                }

                //生成できなかった場合
                if (ctrl == null)
                {
                    // An unknown group returns before any APIs or group name are assigned.
                    return null;
                }
            }
            //ドライバへの情報
            ((DriverControl)ctrl).DriverAPIs = DriverAPIs(DriverID);
            //ドライバグループ名称を登録
            ((DriverControl)ctrl).Group = Group;

            //生成情報の返却
            return ctrl;
        }

        /// <summary>ドライバプロパティ情報の取得
        /// 
        /// プロパティウィンドウからドライバプロパティ情報を取得するときに呼ばれる。
        /// </summary>
        /// <param name="DriverID"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public override uint InQuiry(uint DriverID, string Key)
        {
            //基底クラスの処理
            return base.InQuiry(DriverID, Key);
        }
        /// <summary>ドライバプロパティ情報の表示
        /// 
        /// プロパティウィンドウからドライバプロパティ情報を取得するときに呼ばれる。
        /// 
        /// </summary>
        /// <param name="DriverID"></param>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public override object GetPropertySummary(uint DriverID, string strKey)
        {
            // Each request builds a new control through NewGUI, so the summary comes from a
            // control freshly bound to this DriverID.
            ComSystem.BaseClasses.EditDriver.DriverControl DDXControl=null;
            switch (strKey) 
            {
            // Only these two keys produce a summary; any other key leaves DDXControl null and
            // returns null.
            case "[node,summary]":    
                DDXControl = NewGUI(DriverID, "guimachinelan") as ComSystem.BaseClasses.EditDriver.DriverControl;   
                break;
            case "[lan,summary]":  
                DDXControl = NewGUI(DriverID, "guiportlan") as ComSystem.BaseClasses.EditDriver.DriverControl;     
                break;
            }
            //オブジェクトが無い場合
            if (DDXControl == null) 
            {
                return null;
            }
            return DDXControl.GetSummary();
        }
        /// <summary>ドライバ名称の表示
        /// 
        /// ドライバプロパティ情報からドライバプロパティ情報を取得するときに呼ばれる。
        /// </summary>
        /// <param name="DriverID"></param>
        /// <returns></returns>
        public override object GetPropertyName(uint DriverID)
        {
            //リソースファイル名の取得
            string strResourceName = string.Format("{0}.String", this.GetType().Namespace);

            // Looks up the resource "<namespace>.String" in this assembly, which here is
            // "ComSystem.Drivers.CYLALIO_LETH.String". It follows the runtime type, so a subclass
            // in another namespace looks in a different resource. If the resource is missing,
            // GetString throws.
            System.Resources.ResourceManager getString = new ResourceManager(strResourceName, Assembly.GetExecutingAssembly());
            //リソース内容の取得
            return getString.GetString("Name");
        }
        /// <summary>ドライバメーカ名称の表示
        /// 
        /// ドライバプロパティ情報からドライバプロパティ情報を取得するときに呼ばれる。
        /// </summary>
        /// <param name="DriverID"></param>
        /// <returns></returns>
        public override object GetPropertyMakerName(uint DriverID)
        {
            //リソースファイル名の取得
            string strResourceName = string.Format("{0}.String", this.GetType().Namespace);

            // Uses the same resource lookup as GetPropertyName but reads the "MakerName" entry.
            System.Resources.ResourceManager getString = new ResourceManager(strResourceName, Assembly.GetExecutingAssembly());
            //リソース内容の取得
            return getString.GetString("MakerName");
        }
        #endregion
    }
}
