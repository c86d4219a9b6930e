/*
 * Builds and fills the settings dialog. InitializeTab hides the tab headers so the Sidebar list
 * drives page selection. Two pages are built in code and appended together with a matching Sidebar
 * entry, so the two collections keep the same index order. BindingControls copies every stored
 * setting into the controls and puts cloned data connections, calculators and decimal values into
 * the form's own lists. The driver tree handlers add or remove drivers in that list and set
 * _DriverTreeModified. The two Validate methods check the new pages before saving, and
 * ShowControlSystemLinkError brings the links page forward when a row fails.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Renmevik.Drivers;
using Renmevik.Drivers.Bacnet;
using Renmevik.Drivers.LightStar;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http.Headers;

namespace MelroLix
{
	public partial class SettingsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Deletes the selected tree node after a Yes confirmation. A driver node removes its one
		/// driver from _DataConnections by DriverId. A driver-set node removes every member driver
		/// first and then the whole node. If the selection is neither kind, or nothing is selected,
		/// the handler does nothing.
		/// </summary>
		private void DeleteDriverMenu_Click(object sender, System.EventArgs e)
		{
			TreeNode selected = DriverTree.SelectedNode;
			DriverTreeNode driverNode = selected as DriverTreeNode;
			if (driverNode != null)
			{
				if (AppMessageBox.Show("'" + selected.Name + "'을(를) 삭제합니다. 정말 삭제합니까?",
					"드라이버 삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					// The connection list entry goes before the tree node, so the copied
					// connections never keep a driver the tree no longer shows.
					_DataConnections.RemoveDriver(driverNode.Driver.DriverId);
					selected.Remove();
					// The flag is set only on a confirmed removal, so answering No leaves the tree
					// marked as unchanged.
					_DriverTreeModified = true;
				}
			}
			else
			{
				DriverSetTreeNode driverSetNode = selected as DriverSetTreeNode;
				if (driverSetNode != null)
				{
					if (AppMessageBox.Show("'" + selected.Name + "'와(과) 포함된 드라이버를 삭제합니다. 정말 삭제합니까?",
						"드라이버셋 삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						// Each driver in the set is removed one by one, because _DataConnections
						// is keyed by single driver ids and not by the set.
						foreach (IDriver driver in driverSetNode.DriverSet.Drivers)
						{
							_DataConnections.RemoveDriver(driver.DriverId);
						}
						selected.Remove();
						_DriverTreeModified = true;
					}
				}
			}
		}

		/// <summary>
		/// Opens the editor for whatever node is selected; EditNode decides how to handle drivers,
		/// driver sets or other nodes.
		/// </summary>
		private void DriverPropertyMenu_Click(object sender, System.EventArgs e)
		{
			TreeNode selected = DriverTree.SelectedNode;
			EditNode(selected);
		}

		/// <summary>
		/// Called when the Modbus TCP driver editor adds an item and stays open. A null item is
		/// ignored. A name that CheckDuplicate reports as taken is refused with an error, and
		/// nothing is added.
		/// </summary>
		private void ModbusTcpDriverEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
		{
			if (e.Item != null)
			{
				ModbusTcpDriver driver = e.Item as ModbusTcpDriver;

				if (CheckDuplicate(driver.Name) == true)
				{
					AppMessageBox.Show("중복된 이름의 드라이버가 이미 있습니다.", "드라이버 추가", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// AddDriverNode can return null. The tree is marked modified only when a node
					// was really created.
					TreeNode node = AddDriverNode(driver);
					if (node != null)
					{
						_DriverTreeModified = true;
					}
				}
			}
		}

		/// <summary>
		/// Same flow as the single-driver handler, but for a whole Modbus TCP driver set, added
		/// through AddDriverSetNode.
		/// </summary>
		private void ModbusTcpDriverSetEditForm_RaiseContinueEvent(object sender, ContinueEventArgs e)
		{
			if (e.Item != null)
			{
				ModbusTcpDriverSet driverSet = e.Item as ModbusTcpDriverSet;

				if (CheckDuplicate(driverSet.Name) == true)
				{
					AppMessageBox.Show("중복된 이름의 드라이버셋이 이미 있습니다.", "드라이버 추가", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					if (AddDriverSetNode(driverSet) != null)
					{
						_DriverTreeModified = true;
					}
				}
			}
		}

		/// <summary>
		/// With flat buttons, a fixed size mode and an item height of 1 pixel, the tab strip is
		/// practically invisible. Pages are switched through Sidebar instead.
		/// </summary>
		private void InitializeTab()
		{
			SettingsTab.Appearance = TabAppearance.FlatButtons;
			SettingsTab.ItemSize = new System.Drawing.Size(0, 1);
			SettingsTab.SizeMode = TabSizeMode.Fixed;
		}

		/// <summary>
		/// Hides the single ExternalUrl box and its two labels and shows a five-row name/URL grid
		/// in their place. The page is kept in _ControlSystemLinksPage so its index can be found
		/// later.
		/// </summary>
		private void InitializeControlSystemLinksTab()
		{
			ExternalUrl.Visible = false;
			label138.Visible = false;
			label139.Visible = false;

			// Both arrays have five slots. Later loops use _ControlSystemLinkNames.Length as the
			// row count, so the two arrays must stay the same length.
			_ControlSystemLinkNames = new TextBox[5];
			_ControlSystemLinkUrls = new TextBox[5];

			_ControlSystemLinksPage = new TabPage("제어 시스템 연동")
			{
				BackColor = SystemColors.Control
			};

			Panel content = new Panel
			{
				Dock = DockStyle.Fill,
				AutoScroll = true,
				Padding = new Padding(42, 28, 42, 28)
			};
			_ControlSystemLinksPage.Controls.Add(content);

			content.Controls.Add(new Label
			{
				AutoSize = true,
				Font = new Font("맑은 고딕", 15F, FontStyle.Bold),
				Location = new Point(42, 28),
				Text = "제어 시스템 웹 연동"
			});

			content.Controls.Add(new Label
			{
				AutoSize = true,
				ForeColor = SystemColors.GrayText,
				Location = new Point(46, 72),
				Text = "BEMS 모드의 상단 메뉴에서 사용할 명칭과 웹 주소를 최대 5개까지 설정합니다."
			});

			content.Controls.Add(new Label
			{
				AutoSize = true,
				Font = new Font("맑은 고딕", 9F, FontStyle.Bold),
				Location = new Point(92, 112),
				Text = "사용자 명칭"
			});

			content.Controls.Add(new Label
			{
				AutoSize = true,
				Font = new Font("맑은 고딕", 9F, FontStyle.Bold),
				Location = new Point(372, 112),
				Text = "웹 URL"
			});

			// Rows are 54 pixels apart starting at 138: row 1 sits at 138 and row 5 at 138 + 4 *
			// 54 = 354. The footnote at 420 therefore sits below the last row.
			for (int i = 0; i < 5; i++)
			{
				int rowTop = 138 + i * 54;
				content.Controls.Add(new Label
				{
					AutoSize = false,
					Location = new Point(46, rowTop + 4),
					Size = new Size(34, 23),
					TextAlign = ContentAlignment.MiddleCenter,
					Text = (i + 1).ToString()
				});

				// Tab order alternates name and URL per row: row 2 (i = 1) gets 102 for the name
				// and 103 for the URL.
				_ControlSystemLinkNames[i] = new TextBox
				{
					Location = new Point(90, rowTop),
					Size = new Size(260, 23),
					MaxLength = 50,
					TabIndex = 100 + i * 2
				};
				// Only the URL box is anchored right, so it is the one that widens when the dialog
				// grows.
				_ControlSystemLinkUrls[i] = new TextBox
				{
					Location = new Point(370, rowTop),
					Size = new Size(650, 23),
					MaxLength = 500,
					Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
					TabIndex = 101 + i * 2
				};

				content.Controls.Add(_ControlSystemLinkNames[i]);
				content.Controls.Add(_ControlSystemLinkUrls[i]);
			}

			content.Controls.Add(new Label
			{
				AutoSize = true,
				ForeColor = SystemColors.GrayText,
				Location = new Point(90, 420),
				Text = "예: 중앙 감시 시스템 / https://control.example.com  ·  비어 있는 행은 상단 메뉴에 표시하지 않습니다."
			});

			// The page and its Sidebar entry must be added together, in the same order.
			// ShowControlSystemLinkError uses the page's tab index as the Sidebar index.
			SettingsTab.TabPages.Add(_ControlSystemLinksPage);
			Sidebar.Items.Add("제어 시스템 연동");
		}

		/// <summary>
		/// Builds the central-server reporting page: an enable checkbox, server address, a masked
		/// API key, and a send interval and request timeout with their unit labels. Like the links
		/// page, it appends a tab page and a matching Sidebar item.
		/// </summary>
		private void InitializeCentralBemsTab()
		{
			TabPage tab = new TabPage("CentralBEMS 연동")
			{
				BackColor = SystemColors.Control
			};

			Panel content = new Panel
			{
				Dock = DockStyle.Fill,
				AutoScroll = true,
				Padding = new Padding(42, 28, 42, 28)
			};
			tab.Controls.Add(content);

			Label title = new Label
			{
				AutoSize = true,
				Font = new Font(Font.FontFamily, 15F, FontStyle.Bold),
				Location = new Point(42, 28),
				Text = "CentralBEMS 데이터 전송"
			};
			content.Controls.Add(title);

			_CentralBemsEnabled = new CheckBox
			{
				AutoSize = true,
				Location = new Point(46, 82),
				Text = "CentralBEMS로 건물 및 에너지 현황 전송"
			};
			content.Controls.Add(_CentralBemsEnabled);

			_CentralBemsServerUrl = AddCentralBemsTextField(content, "서버 주소", 130, false,
				"예: https://central.example.com");
			_CentralBemsApiKey = AddCentralBemsTextField(content, "API 키", 190, true,
				"Collector 서버에 설정된 공통 인증 키를 입력합니다. 건물 코드는 BuildingId로 자동 생성됩니다.");

			AddCentralBemsLabel(content, "전송 주기", 256);
			// The interval is limited to 1 to 1440 minutes, which is at most one day, with 15 as
			// the default. A stored value outside that range would make the assignment in
			// BindingControls throw.
			_CentralBemsSendInterval = new NumericUpDown
			{
				Location = new Point(190, 252),
				Minimum = 1,
				Maximum = 1440,
				Value = 15,
				Width = 120
			};
			content.Controls.Add(_CentralBemsSendInterval);
			content.Controls.Add(new Label
			{
				AutoSize = true,
				Location = new Point(318, 256),
				Text = "분"
			});

			AddCentralBemsLabel(content, "응답 제한 시간", 306);
			// The timeout allows 5 to 300 seconds, with 30 as the default. The same out-of-range
			// rule applies when it is loaded.
			_CentralBemsRequestTimeout = new NumericUpDown
			{
				Location = new Point(190, 302),
				Minimum = 5,
				Maximum = 300,
				Value = 30,
				Width = 120
			};
			content.Controls.Add(_CentralBemsRequestTimeout);
			content.Controls.Add(new Label
			{
				AutoSize = true,
				Location = new Point(318, 306),
				Text = "초"
			});

			content.Controls.Add(new Label
			{
				AutoSize = true,
				ForeColor = SystemColors.GrayText,
				Location = new Point(190, 346),
				Text = "등록된 모든 건물을 건물별 배치로 전송합니다. 기존 Ralnevo 데이터베이스는 조회만 합니다."
			});

			SettingsTab.TabPages.Add(tab);
			Sidebar.Items.Add("CentralBEMS 연동");
		}

		/// <summary>
		/// Adds a caption, a 480-pixel text box at x = 190 and a grey help line, and returns the
		/// box so the caller can keep it. The caption sits 4 pixels lower than the box to line up
		/// with its text, and the help line sits 28 pixels below.
		/// </summary>
		private TextBox AddCentralBemsTextField(Panel parent, string caption, int top,
			bool password, string help)
		{
			AddCentralBemsLabel(parent, caption, top + 4);

			TextBox textBox = new TextBox
			{
				Location = new Point(190, top),
				Width = 480,
				UseSystemPasswordChar = password
			};
			parent.Controls.Add(textBox);

			parent.Controls.Add(new Label
			{
				AutoSize = true,
				ForeColor = SystemColors.GrayText,
				Location = new Point(190, top + 28),
				Text = help
			});

			return textBox;
		}

		/// <summary>
		/// Static because it only adds a bold caption at x = 46 to the given parent. It uses the
		/// system message-box font, not the form font.
		/// </summary>
		private static void AddCentralBemsLabel(Control parent, string text, int top)
		{
			parent.Controls.Add(new Label
			{
				AutoSize = true,
				Font = new Font(SystemFonts.MessageBoxFont, FontStyle.Bold),
				Location = new Point(46, top),
				Text = text
			});
		}

		/// <summary>
		/// Returns true at once when reporting is off, so the address and key are not checked then
		/// and can be stored while reporting is disabled. When it is on, the trimmed address must
		/// be an absolute http or https URI, and the key must not be empty or only whitespace.
		/// </summary>
		private bool ValidateCentralBemsSettings()
		{
			if (!_CentralBemsEnabled.Checked)
			{
				return true;
			}

			Uri uri;
			// A scheme-less value such as a bare host name fails TryCreate with UriKind.Absolute.
			// An ftp: address parses but fails the scheme test.
			if (!Uri.TryCreate(_CentralBemsServerUrl.Text.Trim(), UriKind.Absolute, out uri) ||
				(uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
			{
				AppMessageBox.Show("CentralBEMS 서버 주소를 올바르게 입력해 주세요.",
					"CentralBEMS 연동", MessageBoxButtons.OK, MessageBoxIcon.Error);
				_CentralBemsServerUrl.Focus();
				return false;
			}

			if (String.IsNullOrWhiteSpace(_CentralBemsApiKey.Text))
			{
				AppMessageBox.Show("API 키를 입력해 주세요.", "CentralBEMS 연동",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Checks the five link rows in order and stops at the first problem. A row with both
		/// fields empty is skipped. Otherwise both fields are needed, the URL must be absolute http
		/// or https, and names must be unique.
		/// </summary>
		private bool ValidateControlSystemLinks()
		{
			// The comparison ignores case and uses trimmed text, so "Main" in row 1 and " main "
			// in row 3 fail on row 3.
			HashSet<string> usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			for (int i = 0; i < _ControlSystemLinkNames.Length; i++)
			{
				string name = _ControlSystemLinkNames[i].Text.Trim();
				string url = _ControlSystemLinkUrls[i].Text.Trim();
				if (name.Length == 0 && url.Length == 0)
				{
					continue;
				}

				if (name.Length == 0)
				{
					ShowControlSystemLinkError(i, _ControlSystemLinkNames[i], "사용자 명칭을 입력해 주세요.");
					return false;
				}

				if (url.Length == 0)
				{
					ShowControlSystemLinkError(i, _ControlSystemLinkUrls[i], "웹 URL을 입력해 주세요.");
					return false;
				}

				Uri uri;
				if (!Uri.TryCreate(url, UriKind.Absolute, out uri) ||
					(uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
				{
					ShowControlSystemLinkError(i, _ControlSystemLinkUrls[i],
						"http:// 또는 https://로 시작하는 올바른 웹 URL을 입력해 주세요.");
					return false;
				}

				// The name is added only after the row's URL has passed. A row that fails earlier
				// never reserves its name.
				if (!usedNames.Add(name))
				{
					ShowControlSystemLinkError(i, _ControlSystemLinkNames[i],
						"동일한 사용자 명칭을 중복해서 사용할 수 없습니다.");
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Shows the error with a 1-based row number: index 0 is reported as row 1. Selecting the
		/// Sidebar entry brings the links page forward first, so the focused box can be seen.
		/// </summary>
		private void ShowControlSystemLinkError(int index, Control target, string message)
		{
			int pageIndex = SettingsTab.TabPages.IndexOf(_ControlSystemLinksPage);
			// IndexOf returns -1 if the page is not in SettingsTab. In that case the Sidebar
			// selection is left as it is.
			if (pageIndex >= 0)
			{
				Sidebar.SelectedIndex = pageIndex;
			}

			AppMessageBox.Show((index + 1) + "번 제어 시스템: " + message,
				"제어 시스템 연동", MessageBoxButtons.OK, MessageBoxIcon.Error);
			target.Focus();
		}

		/// <summary>
		/// Copies the stored settings into every control. The link arrays and the three data lists
		/// need setup first: the tab builders must have created the link text boxes, and the form's
		/// lists must exist before this runs.
		/// </summary>
		private void BindingControls()
		{
			StartPage.SelectedIndex = Program.SettingsManager.Settings.StartPage;
			BaseYear.Value = Program.SettingsManager.Settings.BaseYear;
			Buildings.DataSource = ZeroEnergy.Core.GetBuildings(true);

			FullScreen.Checked = Program.SettingsManager.Settings.FullScreen;
            ShowLog.Checked = Program.SettingsManager.Settings.ShowLog;  
			AutoRefresh.Checked = Program.SettingsManager.Settings.AutoRefresh;
			// The refresh interval can be used only while auto refresh is on. This sets the
			// starting state from the stored flag.
			RefreshInterval.Enabled = AutoRefresh.Checked;
			RefreshInterval.SelectedIndex = Program.SettingsManager.Settings.RefreshInterval;
			DisplayGenerationInConsumption.Checked =
				Program.SettingsManager.Settings.DisplayGenerationInConsumption;
			ShowDailyChartValuesAlways.Checked = Program.SettingsManager.Settings.ShowDailyChartValuesAlways;
            Demonstration.Checked = Program.SettingsManager.Settings.Demonstration;  
			CompactDashboardBackgroundImage.Text =
				Program.SettingsManager.Settings.CompactDashboardBackgroundImage;
			// GetCulture turns the stored culture name into the Language combo index.
			Language.SelectedIndex = GetCulture(Program.SettingsManager.Settings.CultureName);
			EasyExit.Checked = Program.SettingsManager.Settings.EasyExit;
			BemsMode.Checked = Program.SettingsManager.Settings.BemsMode;
			ExternalUrl.Text = Program.SettingsManager.Settings.ExternalUrl;
			string[] controlSystemLinkNames = Program.SettingsManager.Settings.ControlSystemLinkNames;
			string[] controlSystemLinkUrls = Program.SettingsManager.Settings.ControlSystemLinkUrls;
			// Stored link arrays can be null or shorter than five, and single entries can be null.
			// Any missing value shows as an empty box: a stored array of two fills rows 1 and 2
			// and clears rows 3 to 5.
			for (int i = 0; i < _ControlSystemLinkNames.Length; i++)
			{
				_ControlSystemLinkNames[i].Text = controlSystemLinkNames != null && i < controlSystemLinkNames.Length
					? controlSystemLinkNames[i] ?? String.Empty
					: String.Empty;
				_ControlSystemLinkUrls[i].Text = controlSystemLinkUrls != null && i < controlSystemLinkUrls.Length
					? controlSystemLinkUrls[i] ?? String.Empty
					: String.Empty;
			}
            bool validated = Program.LicenseChecker.Validated;
            bool isBems = Program.LicenseChecker.IsBems;
			// BEMS mode can be changed only when the license is validated and is a BEMS license.
			// The checkbox still shows the stored value when it is disabled.
			BemsMode.Enabled = (isBems == true) && (validated == true);

            DBServer.Text = Program.SettingsManager.Settings.DBServer;
            Database.Text = Program.SettingsManager.Settings.Database;
            UserId.Text = Program.SettingsManager.Settings.UserId;
            Password.Text = Program.SettingsManager.Settings.Password;

            // 건물계측 설정
            PowerTotalCalorificValueToJoule.Value = Convert.ToDecimal(Program.SettingsManager.Settings.PowerTcvToJoule);
            PowerTotalCalorificValueToCalorie.Value = Convert.ToDecimal(Program.SettingsManager.Settings.PowerTcvToCalorie);
            GasTotalCalorificValueToJoule.Value = Convert.ToDecimal(Program.SettingsManager.Settings.GasTcvToJoule);
            GasTotalCalorificValueToCalorie.Value = Convert.ToDecimal(Program.SettingsManager.Settings.GasTcvToCalore);
            GasNetCalorificValueToJoule.Value = Convert.ToDecimal(Program.SettingsManager.Settings.GasNcvToJoule);
            GasNetCalorificValueToCalorie.Value = Convert.ToDecimal(Program.SettingsManager.Settings.GasNcvToCalorie);
            PowerCarbonEmissionFactor.Value = Convert.ToDecimal(Program.SettingsManager.Settings.PowerCarbonEmissionFactor);
            GasCarbonEmissionFactor.Value = Convert.ToDecimal(Program.SettingsManager.Settings.GasCarbonEmissionFactor);
            PowerFirstEnergyConversionFactor.Value = Convert.ToDecimal(Program.SettingsManager.Settings.PowerFirstEnergyConversionFactor);
            FuelFirstEnergyConversionFactor.Value = Convert.ToDecimal(Program.SettingsManager.Settings.FuelFirstEnergyConversionFactor);
			DistrictHeatingFirstEnergyConversionFactor.Value = Convert.ToDecimal(Program.SettingsManager.Settings.DistrictHeatingFirstEnergyConversionFactor);
			DistrictCoolingFirstEnergyConversionFactor.Value = Convert.ToDecimal(Program.SettingsManager.Settings.DistrictCoolingFirstEnergyConversionFactor);

            // 계측그래프 설정값(전력)
            PowerLimitOfJan.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfJan);
            PowerLimitOfFeb.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfFeb);
            PowerLimitOfMar.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfMar);
            PowerLimitOfApr.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfApr);
            PowerLimitOfMay.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfMay);
            PowerLimitOfJun.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfJun);
            PowerLimitOfJul.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfJul);
            PowerLimitOfAug.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfAug);
            PowerLimitOfSep.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfSep);
            PowerLimitOfOct.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfOct);
            PowerLimitOfNov.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfNov);
            PowerLimitOfDec.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfDec);

            // 계측그래프 설정값(가스)
            GasLimitOfJan.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfJan);
            GasLimitOfFeb.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfFeb);
            GasLimitOfMar.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfMar);
            GasLimitOfApr.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfApr);
            GasLimitOfMay.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfMay);
            GasLimitOfJun.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfJun);
            GasLimitOfJul.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfJul);
            GasLimitOfAug.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfAug);
            GasLimitOfSep.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfSep);
            GasLimitOfOct.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfOct);
            GasLimitOfNov.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfNov);
            GasLimitOfDec.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfDec);

            // 환경계측 설정값
            TemperatureUpperLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.TemperatureUpperLimit);
            TemperatureLowerLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.TemperatureLowerLimit);
            HumidityUpperLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.HumidityUpperLimit);
            HumidityLowerLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.HumidityLowerLimit);

            CarbonDioxideUpperLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.CarbonDioxideUpperLimit);
            FineDustGoodLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.FineDustGoodLimit);
            FineDustNormalLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.FineDustNormalLimit);
            FineDustBadLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.FineDustBadLimit);

            UltraFineDustGoodLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustGoodLimit);
            UltraFineDustNormalLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustNormalLimit);
            UltraFineDustBadLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustBadLimit);

            HchoUpperLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.HchoUpperLimit);
            TvocUpperLimit.Value = Convert.ToDecimal(Program.SettingsManager.Settings.ThresholdStandard.TvocUpperLimit);


			// 제어세팅
			PinNumber.Text = Program.SettingsManager.Settings.PinNumber.ToString();
            RecordStop.Checked = Program.SettingsManager.Settings.RecordStop;

			// Server address and key are loaded even when reporting is off. Validation ignores
			// them in that state.
			_CentralBemsEnabled.Checked = Program.SettingsManager.Settings.CentralBemsEnabled;
			_CentralBemsServerUrl.Text = Program.SettingsManager.Settings.CentralBemsServerUrl;
			_CentralBemsApiKey.Text = Program.SettingsManager.Settings.CentralBemsApiKey;
			_CentralBemsSendInterval.Value =
				Program.SettingsManager.Settings.CentralBemsSendIntervalMinutes;
			_CentralBemsRequestTimeout.Value =
				Program.SettingsManager.Settings.CentralBemsRequestTimeoutSeconds;

			// A building is selected only if the list has entries and a building id has been
			// stored. Otherwise the combo keeps its default selection.
			if (Buildings.Items.Count > 0 && Program.SettingsManager.Settings.BuildingId != Guid.Empty)
			{
				Buildings.SelectedValue = Program.SettingsManager.Settings.BuildingId;
			}
			BindingDriverTree();

			// Each stored connection, calculator and decimal value goes into the form's list as
			// the result of Clone(), not as the stored object itself. The driver tree handlers
			// then change only these form-side lists.
			foreach (DataConnection dataConnection in Program.SettingsManager.Settings.DataConnections)
			{
				DataConnection newConnection = dataConnection.Clone();
				_DataConnections.Add(newConnection);
			}

			foreach (Calculator calculator in Program.SettingsManager.Settings.Calculators)
			{
				Calculator newCalculator = calculator.Clone();
				_Calculators.Add(newCalculator);
			}

			foreach (DecimalValue decimalValue in Program.SettingsManager.Settings.DecimalValues)
			{
				DecimalValue newDecimalValue = decimalValue.Clone();
				_DecimalValues.Add(newDecimalValue);
			}
		}

		/// <summary>
		/// Fills the tree from the stored Terminals and opens every branch, so all drivers are
		/// visible at once.
		/// </summary>
		private void BindingDriverTree()
		{
			DriverTree.BindingDrivers(Program.SettingsManager.Settings.Terminals);
			DriverTree.ExpandAll();
		}

		/// <summary>
		/// Starts SaveSettingsAsync from the synchronous call site.
		/// </summary>
		private void SaveSettings()
		{
			SaveSettingsAsync();
		}
	}
}
