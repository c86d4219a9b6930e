/*
 * Handles the buttons and driver-tree events of the settings screen. Database actions (backup,
 * clearing measured records, regenerating the database, full reset) share one path: a
 * confirmation, an AuthorizationForm check for the destructive ones, the Helper or entity call,
 * then a report to Program.AlarmManager and a message box. Regeneration and full reset end the
 * application, because the program has to be restarted. The default buttons only write fixed
 * values into controls, and saving goes through SaveSettings. Right-clicking a tree node reshapes
 * the context menu by node kind, and each Add handler builds one driver object and passes it to
 * the node builder for its protocol.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32.TaskScheduler;
using Renmevik.Drivers;
using LSElec = Renmevik.Drivers.LSElectric;
using Lstar = Renmevik.Drivers.LightStar;
using Vzr = Renmevik.Drivers.Vitzro;
using Bbs = Renmevik.Drivers.BluBeems;
using Omni = Renmevik.Drivers.Omni;
using Pst = Renmevik.Drivers.PSTec;
using GlbRs485 = Renmevik.Drivers.VeldaVio.Rs485kit;
using Jbn = Renmevik.Drivers.Raltato;
using Das = Renmevik.Drivers.Cyvaza;
using Dod = Renmevik.Drivers.Dodam;
using Mxf = Renmevik.Drivers.Renmero;
using TMC = Renmevik.Drivers.BeldeLia;
using Etc = Renmevik.Drivers.TalleTra;
using BlE = Renmevik.Drivers.BluEco;
using Rentetro = Renmevik.Drivers.Rentetro;
using NvT = Renmevik.Drivers.TeltaRel;
using Ls = Renmevik.Drivers.Lasee;
using DrabeLio = Renmevik.Drivers.Drabelio;
using UDE = Renmevik.Drivers.LorlaVan;
using Evlador = Renmevik.Drivers.Evlador;
using Hul = Renmevik.Drivers.SyleLor;
using Nps = Renmevik.Drivers.Neopis;
using Kis = Renmevik.Drivers.Calmevik;
using SLR = Renmevik.Drivers.AlteNex;
using EKS = Renmevik.Drivers.Ekos;
using DET = Renmevik.Drivers.RensaLor;
using GAS = Renmevik.Drivers.JalmeVio;
using SFC = Renmevik.Drivers.SFuelCell;
using IPL = Renmevik.Drivers.Dordario;
using Nva = Renmevik.Drivers.Navien;
using Ees = Renmevik.Drivers.Ixretor;
using Hye = Renmevik.Drivers.HyundaiElectric;
using Imt = Renmevik.Drivers.IMTechnology;
using Kyb = Renmevik.Drivers.FenneNix;
using Cot = Renmevik.Drivers.PriviRix;
using BHD = Renmevik.Drivers.RalreTix;
using SiH = Renmevik.Drivers.SiHAS;

namespace MelroLix
{
	public partial class SettingsForm : Form
	{
		private void BackupDatabase_Click(object sender, EventArgs e)
		{
			DateTime now = DateTime.Now;
			// Proposes a default name made of a fixed prefix and an eight-digit year-month-day
			// stamp, so every backup on the same day gets the same suggested name. The user can
			// still change the name or folder in the dialog.
			DatabaseSaveFileDialog.FileName = string.Format("Zenersys_{0:yyyyMMdd}.bak", now);
			if (DatabaseSaveFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// Any failure from the backup, the alarm report, the message box or the
					// Explorer launch lands in the catch below. A failure after a successful
					// backup is therefore still reported as a database error.
					Helper.BackupDatabase(DatabaseSaveFileDialog.FileName);
					Program.AlarmManager.Report(this, AlarmSource.DatabaseBackup, AlarmLevel.Information, "데이터베이스를 백업했습니다.");
					AppMessageBox.Show("데이터베이스를 백업했습니다.", "데이터베이스 백업", MessageBoxButtons.OK, MessageBoxIcon.Information);
					// The "/select," switch makes Explorer open the containing folder with the new
					// backup file highlighted. The path is quoted so that spaces in it survive.
					System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + DatabaseSaveFileDialog.FileName + "\"");
				}
				catch (Exception ex)
				{
					Program.AlarmManager.Report(this, AlarmSource.DatabaseError, AlarmLevel.Error, ex.Message);
					AppMessageBox.Show(ex.Message, "데이터베이스 백업", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Destroys data only after two gates: a Yes/No warning and then a successful
		/// AuthorizationForm dialog. Cancelling either one leaves the database untouched.
		/// </summary>
		private void ClearMeasuredData_Click(object sender, EventArgs e)
		{
			if (AppMessageBox.Show("저장된 전체 계측 데이터를 제거합니다. 제거된 데이터는 복구할 수 없습니다.\r\n정말 계측 데이터 전체를 제거합니까?", "계측 데이터 지우기", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				using (AuthorizationForm frm = new AuthorizationForm("전체 계측 데이터를 지우려면 0 ~ 9 숫자로 된"))
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// The entity context is created per click and disposed by the using block,
					// even when ClearRecords throws.
					using (BemsEntities dbEntities = new BemsEntities(Helper.ConnectionString))
					{
						try
						{
							// Removes the measured records through the entity model's ClearRecords
							// call. Success and failure are both sent to the alarm manager, with
							// separate sources (DatabaseClear or DatabaseError).
							dbEntities.ClearRecords();
							Program.AlarmManager.Report(this, AlarmSource.DatabaseClear, AlarmLevel.Information, "데이터베이스의 계측 데이터를 모두 지웠습니다.");
							AppMessageBox.Show("전체 계측 데이터를 제거했습니다.", "계측 데이터 지우기", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						catch (Exception ex)
						{
							Program.AlarmManager.Report(this, AlarmSource.DatabaseError, AlarmLevel.Error, ex.Message);
							AppMessageBox.Show(ex.Message, "계측 데이터 지우기", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs Helper.GenerateDatabase behind the same two confirmation gates, then shuts the
		/// application down. The running program cannot keep working against the regenerated
		/// database without a restart.
		/// </summary>
		private void InitializeDatabase_Click(object sender, EventArgs e)
		{
			if (AppMessageBox.Show("저장된 데이터가 모두 삭제됩니다. 삭제된 데이터는 복구할 수 없습니다.\r\n정말 초기화합니까?", "데이터베이스 초기화", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				using (AuthorizationForm frm = new AuthorizationForm("데이터베이스를 초기화 하려면 0 ~ 9 숫자로 된"))
				if (frm.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// The wait cursor covers the possibly long regeneration and is set back to
						// Default on both the success and error paths, before the message box.
						Cursor = Cursors.WaitCursor;
						Helper.GenerateDatabase();
						Program.AlarmManager.Report(this, AlarmSource.DatabaseReset, AlarmLevel.Information, "데이터베이스를 초기화 했습니다.");
						Cursor = Cursors.Default;
						AppMessageBox.Show("데이터베이스가 초기화 됐습니다.\r\n프로그램을 재실행 해야 합니다. 프로그램이 종료됩니다.", "데이터베이스 초기화", MessageBoxButtons.OK, MessageBoxIcon.Information);
						// Application.Exit runs only after the user dismisses the information box,
						// so the restart notice is always seen before the program closes.
						Application.Exit();
					}
					catch (Exception ex)
					{
						Program.AlarmManager.Report(this, AlarmSource.DatabaseError, AlarmLevel.Error, ex.Message);
						Cursor = Cursors.Default;
						AppMessageBox.Show(ex.Message, "데이터베이스 초기화", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Each of the default buttons below only assigns fixed values to form controls after a Yes
		/// answer. Nothing is written to the settings store until the user saves.
		/// </summary>
		private void SetDefaultForCV_Click(object sender, EventArgs e)
		{
			if (AppMessageBox.Show("설정된 '에너지 발열량'이 기본값으로 변경됩니다. 계속합니까?", "기본값으로 설정", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// 전력 총발열량
				PowerTotalCalorificValueToCalorie.Value = 2290;
				// 도시가스(LNG) 총발열량
				GasTotalCalorificValueToJoule.Value = 42.7M;
				// Gas values come in pairs, one control per unit, and both members of each pair
				// are reset together so they stay consistent.
				GasTotalCalorificValueToCalorie.Value = 10190;
				// 도시가스(LNG) 진발열량
				GasNetCalorificValueToJoule.Value = 38.5M;
				GasNetCalorificValueToCalorie.Value = 9190;
			}
		}

		private void SetDefaultForCEF_Click(object sender, EventArgs e)
		{
			if (AppMessageBox.Show("설정된 '탄소배출계수'가 기본값으로 변경됩니다. 계속합니까?", "기본값으로 설정", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Only the power and gas factors have defaults here; no other emission factor
				// control is touched.
				PowerCarbonEmissionFactor.Value = 0.4747M;
				GasCarbonEmissionFactor.Value = 15.236M;
			}
		}

		private void SetDefaultForFECF_Click(object sender, EventArgs e)
		{
			if (AppMessageBox.Show("설정된 '1차 에너지 환산계수'가 기본값으로 변경됩니다. 계속합니까?", "기본값으로 설정", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// 1차 에너지 환산계수 설정 기본값
				// 전력의 1차에너지환산계수 2.75 kWh/kWh
				PowerFirstEnergyConversionFactor.Value = 2.75M;
				// 도시가스의 1차에너지환산계수 1.1 kWh/m³ (kWh /(93500kJ/m³))
				FuelFirstEnergyConversionFactor.Value = 1.1M;
				// 지역난방의 1차에너지환산계수 0.728 kWh/MWh
				DistrictHeatingFirstEnergyConversionFactor.Value = 0.728M;
				// 지역냉방의 1차에너지환산계수 0.937 kWh/MWh
				DistrictCoolingFirstEnergyConversionFactor.Value = 0.937M;
			}
		}

		/// <summary>
		/// Sets monthly upper limits for power and gas, twelve controls each. Both series follow
		/// the same seasonal shape: January, February, November and December are highest, March,
		/// April, September and October lowest, and May to August in between. For example, power
		/// goes 4000 → 3000 → 3500, and gas goes 120 → 50 → 100.
		/// </summary>
		private void SetDefaultForEnergyThresholds_Click(object sender, EventArgs e)
		{
			if (AppMessageBox.Show("'에너지 소비량 상한 기준'이 기본값으로 변경됩니다. 계속합니까?", "기본값으로 설정", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				PowerLimitOfJan.Value = 4000;
				PowerLimitOfFeb.Value = 4000;
				PowerLimitOfMar.Value = 3000;
				PowerLimitOfApr.Value = 3000;
				PowerLimitOfMay.Value = 3500;
				PowerLimitOfJun.Value = 3500;
				PowerLimitOfJul.Value = 3500;
				PowerLimitOfAug.Value = 3500;
				PowerLimitOfSep.Value = 3000;
				PowerLimitOfOct.Value = 3000;
				PowerLimitOfNov.Value = 4000;
				PowerLimitOfDec.Value = 4000;
				GasLimitOfJan.Value = 120;
				GasLimitOfFeb.Value = 120;
				GasLimitOfMar.Value = 50;
				GasLimitOfApr.Value = 50;
				GasLimitOfMay.Value = 100;
				GasLimitOfJun.Value = 100;
				GasLimitOfJul.Value = 100;
				GasLimitOfAug.Value = 100;
				GasLimitOfSep.Value = 50;
				GasLimitOfOct.Value = 50;
				GasLimitOfNov.Value = 120;
				GasLimitOfDec.Value = 120;
			}
		}

		private void SetDefaultForAirThresholds_Click(object sender, EventArgs e)
		{
			if (AppMessageBox.Show("'실내 공기질 기준'이 기본값으로 변경됩니다. 계속합니까?", "기본값으로 설정", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Temperature and humidity get both a lower and an upper bound. Carbon dioxide,
				// formaldehyde and TVOC get only an upper bound.
				TemperatureUpperLimit.Value = 25;
				TemperatureLowerLimit.Value = 18;
				HumidityUpperLimit.Value = 70;
				HumidityLowerLimit.Value = 40;
				CarbonDioxideUpperLimit.Value = 1000;
				// The dust thresholds are three increasing steps (good < normal < bad). For fine
				// dust they are 30 < 80 < 150, and for ultra-fine dust 15 < 35 < 75. The order
				// must stay increasing if these defaults are edited.
				FineDustGoodLimit.Value = 30;
				FineDustNormalLimit.Value = 80;
				FineDustBadLimit.Value = 150;
				UltraFineDustGoodLimit.Value = 15;
				UltraFineDustNormalLimit.Value = 35;
				UltraFineDustBadLimit.Value = 75;
				HchoUpperLimit.Value = 100;
				TvocUpperLimit.Value = 500;
			}
		}

		/// <summary>
		/// Full reset: regenerates the database and then resets the settings manager, behind the
		/// same two gates as database initialization.
		/// </summary>
		private void FactoryReset_Click(object sender, EventArgs e)
		{
			if (AppMessageBox.Show("모든 데이터가 삭제됩니다. 삭제된 데이터는 복구할 수 없습니다.\r\n계속하시겠습니까?", "모든 데이터 및 설정 지우기", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				using (AuthorizationForm frm = new AuthorizationForm("시스템을 재설정 하려면 0 ~ 9 숫자로 된"))
				if (frm.ShowDialog() == DialogResult.OK)
				{
					try
					{
						Cursor = Cursors.WaitCursor;
						// The database is regenerated before the settings reset. If
						// GenerateDatabase throws, Program.SettingsManager.Reset is never reached
						// and the settings stay as they were. The failure is reported under
						// SettingsError, not DatabaseError.
						Helper.GenerateDatabase();
						Program.SettingsManager.Reset();
						Program.AlarmManager.Report(this, AlarmSource.SettingsReset, AlarmLevel.Information, "모든 데이터 및 설정을 지웠습니다.");
						Cursor = Cursors.Default;
						AppMessageBox.Show("모든 데이터와 설정이 삭제되고 초기화 되었습니다.\r\n프로그램을 재실행 해야 합니다. 프로그램이 종료됩니다.", "모든 데이터 및 설정 지우기", MessageBoxButtons.OK, MessageBoxIcon.Information);
						Application.Exit();
					}
					catch (Exception ex)
					{
						Program.AlarmManager.Report(this, AlarmSource.SettingsError, AlarmLevel.Error, ex.Message);
						Cursor = Cursors.Default;
						AppMessageBox.Show(ex.Message, "모든 데이터 및 설정 지우기", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void SaveChanges_Click(object sender, EventArgs e)
		{
			SaveSettings();
		}

		// Task Scheduler 에 응용 프로그램의 자동시작 동작을 등록을 한다.
		private void RegisterForAutoStart_Click(object sender, EventArgs e)
		{
			// TaskService connects to the local Task Scheduler and is disposed at the end of the
			// using block.
			using (TaskService ts = new TaskService())
			{
				// 새 작업을 생성
				TaskDefinition td = ts.NewTask();
				td.RegistrationInfo.Description = "에너지 관리를 위한 Zenersys 자동 실행 스케줄";
				// Highest run level registers the task to start the program with elevated rights.
				// V2_3 compatibility permits settings that Task Scheduler 2.x accepts.
				td.Principal.RunLevel = TaskRunLevel.Highest;
				td.Settings.Compatibility = TaskCompatibility.V2_3;

				// 로그온 시 실행
				td.Triggers.Add(new LogonTrigger { Enabled = true });

				// 실행할 프로그램 경로
				string exeName = Assembly.GetExecutingAssembly().GetName().Name;
				// The executable path is rebuilt from the startup folder and the assembly name
				// plus ".exe". This matches the actual file only while the executable file is
				// named after its assembly.
				td.Actions.Add(System.Windows.Forms.Application.StartupPath + "\\" + exeName + ".exe", null, null);

				// 작업을 등록
				try
				{
					// Registers under a fixed task name in the root folder. A second click
					// therefore targets the same task rather than adding another one.
					ts.RootFolder.RegisterTaskDefinition("Zenersys", td);
					AppMessageBox.Show("작업 스케줄에 이 프로그램의 자동 실행 스케줄을 등록했습니다.", "작업 스케줄러에 등록", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch (Exception ex)
				{
					AppMessageBox.Show(ex.Message, "작업 스케줄러에 등록 오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			// Called whether registration succeeded or failed, and also when the message box
			// reported an error.
			UpdateRegisterForAutoStart();
		}

		private void OpenTaskScheduler_Click(object sender, EventArgs e)
		{
			// Opens the Windows Task Scheduler console so the registered task can be inspected or
			// removed by hand.
			System.Diagnostics.Process.Start("taskschd.msc");
		}

		private void AppCustomization_Click(object sender, EventArgs e)
		{
			using (AppCustomForm frm = new AppCustomForm())
				frm.ShowDialog();
		}

		private void CollapseAll_Click(object sender, EventArgs e)
		{
			DriverTree.CollapseAll();
			// After collapsing, the Property button is disabled. It comes back only when a driver
			// or driver-set node is clicked again.
			Property.Enabled = false;
		}

		private void ExpandAll_Click(object sender, EventArgs e)
		{
			DriverTree.ExpandAll();
		}

		private void Property_Click(object sender, EventArgs e)
		{
			// SelectedNode may be any node kind here; EditNode receives it unchanged.
			TreeNode node = DriverTree.SelectedNode;
			EditNode(node);
		}

		private void ViewDataLinks_Click(object sender, EventArgs e)
		{
			// 데이터 연결을 편집할 때 변경된 네트워크 정보가 저장되지 않은 상태라면 데이터를 바로 반영하는 것이 아니라
			// 네트워크 저장 후 데이터 연결을 하도록 한다.
			if (_DriverTreeModified)
			{
				if (AppMessageBox.Show("변경된 네트워크 정보가 저장되지 않았습니다. 데이터 연결 편집을 하려면 저장해야 합니다. 저장을 하고 계속 진행합니까?", "네트워크 변경사항 저장", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					SaveSettings();
					_DriverTreeModified = false;
				}
				else
				{
					return;
				}
			}
			DataLinkEditForm frm = new DataLinkEditForm();

			frm.ShowDialog();

			// Uses the Equals of the three collection types. If any one of the three differs, all
			// three lists in Program.SettingsManager.Settings are cleared and rebuilt together,
			// even the ones that did not change.
			if (!_DataConnections.Equals(frm.DataConnections) || !_Calculators.Equals(frm.Calculators) || !_DecimalValues.Equals(frm.DecimalValues))
			{
				// Marks data links as changed so the form knows there is unsaved link work. The
				// settings lists themselves are replaced right here.
				_DataConnectionModified = true;

				Program.SettingsManager.Settings.DataConnections.Clear();
				Program.SettingsManager.Settings.Calculators.Clear();
				Program.SettingsManager.Settings.DecimalValues.Clear();

				// The form fields keep the editor's own collections, while the settings lists
				// receive each item after it passes through its Clone method. The cast in each
				// loop throws if an item is of another type.
				_DataConnections = frm.DataConnections;
				foreach (object item in _DataConnections)
				{
					DataConnection dataConn = ((DataConnection)item).Clone();
					Program.SettingsManager.Settings.DataConnections.Add(dataConn);
				}

				_Calculators = frm.Calculators;
				foreach (object item in _Calculators)
				{
					Calculator calc = ((Calculator)item).Clone();
					Program.SettingsManager.Settings.Calculators.Add(calc);
				}

				_DecimalValues = frm.DecimalValues;
				foreach (object item in _DecimalValues)
				{
					DecimalValue decVal = ((DecimalValue)item).Clone();
					Program.SettingsManager.Settings.DecimalValues.Add(decVal);
				}
			}
			frm.Dispose();
		}

		private void DriverTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// A TreeView does not move the selection on a right-click, so the clicked node is
			// selected explicitly. Both the context menu and the Property button act on
			// SelectedNode.
			DriverTree.SelectedNode = e.Node;

			if (e.Button == MouseButtons.Right)
			{
				// Three node kinds get different menus. A driver node can only be deleted or
				// edited. A driver-set node can receive plain drivers but not another set, BACnet,
				// SQL Server or the REST-based entry. Any other node (the tree root) can receive
				// everything but cannot be deleted or edited.
				if (e.Node is DriverTreeNode)
				{
					// This branch also hides the separators and the BACnet, SQL Server and REST
					// menu items. They sit beside the hidden add entries.
					AddDriverMenu.Visible = false;
					AddDriverSetMenu.Visible = false;
					toolStripSeparator5.Visible = false;
					AddBacnetMenu.Visible = false;
					toolStripSeparator6.Visible = false;
					AddSqlServerMenu.Visible = false;
					AddDordarioMenu.Visible = false;
					DeleteDriverMenu.Visible = true;
					DriverMenuSeperator.Visible = true;
					DriverPropertyMenu.Visible = true;
					Property.Enabled = true;
				}
				else if (e.Node is DriverSetTreeNode)
				{
					AddDriverMenu.Visible = true;
					AddDriverSetMenu.Visible = false;
					toolStripSeparator5.Visible	= false;
					AddBacnetMenu.Visible = false;
					toolStripSeparator6.Visible = false;
					AddSqlServerMenu.Visible = false;
					AddDordarioMenu.Visible = false;
					DeleteDriverMenu.Visible = true;
					DriverMenuSeperator.Visible = true;
					DriverPropertyMenu.Visible = true;
					Property.Enabled = true;
				}
				else
				{
					AddDriverMenu.Visible = true;
					AddDriverSetMenu.Visible = true;
					toolStripSeparator5.Visible = true;
					AddBacnetMenu.Visible = true;
					toolStripSeparator6.Visible = true;
					AddSqlServerMenu.Visible = true;
					AddDordarioMenu.Visible = true;
					DeleteDriverMenu.Visible = false;
					DriverMenuSeperator.Visible = false;
					DriverPropertyMenu.Visible = false;
					Property.Enabled = false;
				}

				// 마우스가 위치하고 있는 곳에 메뉴를 표시한다.
				DriverMenu.Show(DriverTree, e.Location);
			}
			else
			{
				// A left click only updates the Property button; it never opens the menu.
				if (e.Node is DriverTreeNode || e.Node is DriverSetTreeNode)
					Property.Enabled = true;
				else
					Property.Enabled = false;
			}
		}

		private void DriverTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Only a left double-click opens the editor; other buttons are ignored.
			if (e.Button == MouseButtons.Left)
			{
				EditNode(e.Node);
			}
		}

		/// <summary>
		/// Each Add handler below creates a new instance of one driver model and passes it to
		/// NewModbusTcpDriverNode. Every preset model passes false as the second argument; only the
		/// custom Modbus entry passes true.
		/// </summary>
		private void AddGipam3000Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.Gipam3000(), false);
		}

		private void AddGimac2Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.Gimac2(), false);
		}

		private void AddGimac1000Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.Gimac1000(), false);
		}

		private void AddXgipamFMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.XgipamF(), false);
		}

		private void AddXgipamDGMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.XgipamDG(), false);
		}

		private void AddKdxMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Lstar.Kdx(), false);
		}

		private void AddKdu300Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Lstar.Kdu300(), false);
		}

		private void AddVipam3500Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Vzr.Vipam3500(), false);
		}

		private void AddVipam3300cMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Vzr.Vipam3300c(), false);
		}

		private void AddViderM20Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Vzr.ViderM20(), false);
		}

		private void AddBluBeems1Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Bbs.BluBeems1(), false);
		}

		private void AddBluBeems4Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Bbs.BluBeems4(), false);
		}

		private void AddBluBeems6Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Bbs.BluBeems6(), false);
		}

		private void AddBluBeems8Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Bbs.BluBeems8(), false);
		}

		private void AddTcbMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Omni.TcbTa(), false);
		}

		private void AddHcumMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Pst.Hcum(), false);
		}

		private void AddHcumMb4Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Pst.HcumMb4(), false);
		}

		private void AddHcumCdmMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.HcumC(), false);
		}

		private void AddHcumDmAmMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.HcumDmAm(), false);
		}

		private void AddRs485kitMenu_Click(object sender, EventArgs e)
		{
			// GlbRs485 is an alias for a type rather than a namespace, so it is constructed
			// directly.
			NewModbusTcpDriverNode(new GlbRs485(), false);
		}

		private void AddSf2200cMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Jbn.Sf2200c(), false);
		}

		private void AddDmvcMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Renmevik.Drivers.VeldaVio.dmvc100(), false);
		}

		private void AddDevc1400Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Das.Devc1400(), false);
		}

		private void AddGvc750reMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Dod.Gvc750re(), false);
		}

		private void AddMupaMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Mxf.Mupa(), false);
		}

		private void AddTfm100pMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new TMC.Tfm100p(), false);
		}

		private void AddJufmMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Etc.Jufm(), false);
		}

		private void AddBluEcoCoMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new BlE.BluEcoCo(), false);
		}

		private void AddBluEcoD100Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new BlE.BluEcoD100(), false);
		}

		private void AddBluEcoD200Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new BlE.BluEcoD200(), false);
		}

		private void AddBluEcoR250Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new BlE.BluEcoR250(), false);
		}

		private void AddBluEcoS150Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new BlE.BluEcoS150(), false);
		}

		private void AddBluEcoS50Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new BlE.BluEcoS50(), false);
		}

		private void AddYtenMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Rentetro.Yten(), false);
		}

		private void AddWmupMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new NvT.Wmup(), false);
		}

		private void AddLaseeMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Ls.LaseeSolar(), false);
		}

		private void AddMasterRtuMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new DrabeLio.MasterRtu(), false);
		}

		private void AddLorlaVanMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new UDE.LorlaVanSolar(), false);
		}

		private void AddSmartTemsMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Evlador.Eken900(), false);
		}

		private void AddIoServerMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Evlador.Eken900(), false);
		}

		private void AddSyleLorMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Hul.SyleLorSolar(), false);
		}

		private void AddEpicR510Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Nps.EpicR510(), false);
		}

		private void AddKm6080Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Kis.Km6080(), false);
		}

		private void AddSmtdMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new SLR.Smtd(), false);
		}

		private void AddEkSeriesMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new EKS.EkSeries(), false);
		}

		private void AddDspSeriesMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new DET.SofarG3(), false);
		}

		private void AddJalmeVioMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new GAS.JalmeVioSystem(), false);
		}

		/// <summary>
		/// BACnet/IP uses its own node builder. Its menu item is hidden when the clicked node is a
		/// driver set, so it is offered only at the tree root.
		/// </summary>
		private void AddBacnetMenu_Click(object sender, EventArgs e)
		{
			NewBacnetIpDriverNode(new Renmevik.Drivers.Bacnet.BacnetIpDriver());
		}

		private void AddSFuelCellMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new SFC.SFuelCellSystem(), false);
		}

		private void AddSqlServerMenu_Click(object sender, EventArgs e)
		{
			// The SQL Server reader also has its own builder and, like BACnet, is offered only at
			// the tree root.
			NewSqlServerDriverNode(new Renmevik.Drivers.SqlServer.SqlServerReader());
		}

		private void AddDriverSetMenu_Click(object sender, EventArgs e)
		{
			// Creates an empty Modbus TCP driver set. Under a driver-set node the "add driver set"
			// item is hidden, so sets cannot be nested from the menu.
			NewModbusTcpDriverSetNode(new ModbusTcpDriverSet());
		}

		private void AddDordarioMenu_Click(object sender, EventArgs e)
		{
			// Goes through the REST API node builder instead of the Modbus one. It is hidden under
			// driver-set nodes like the other non-Modbus entries.
			NewRestApiDriverNode(new IPL.DordarioSolar());
		}

		private void AddNccMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Nva.CascadeController(), false);
		}

		private void AddImProMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Ees.ImPro(), false);
		}

		private void AddHgmapSeMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Hye.HgmapSE(), false);
		}

		private void AddIt1000Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Imt.IT1000(), false);
		}

		private void AddGipam115Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.Gipam115(), false);
		}

		private void AddKpamDg10Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Kyb.KpamDg10(), false);
		}

		private void AddNovelRtuMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Cot.NovelRtu(), false);
		}

		private void AddGipam2200DGMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.Gipam2200DG(), false);
		}

		private void AddRalreTixMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new BHD.RalreTixSystem(), false);
		}

		private void AddAqm300Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new SiH.Aqm300(), false);
		}

		private void AddSemprMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.Sempr(), false);
		}

		private void AddCustomModbusMenu_Click(object sender, EventArgs e)
		{
			// Only this entry passes true, so this generic Modbus driver is the one model that
			// NewModbusTcpDriverNode receives with the flag set.
			NewModbusTcpDriverNode(new Renmevik.Drivers.CustomModbus(), true);
		}

		private void AddGipam1000FMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.Gipam1000F(), false);
		}

		private void AddGipam1000DGMenu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.Gipam1000DG(), false);
		}

		private void AddGimac4Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new LSElec.Gimac4(), false);
		}

		private void AddViderM4Menu_Click(object sender, EventArgs e)
		{
			NewModbusTcpDriverNode(new Vzr.ViderM4(), false);
		}
	}
}
