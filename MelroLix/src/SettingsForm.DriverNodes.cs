/*
 * Validates and saves the settings screen, maintains the driver tree of networked meters and
 * controllers, and restarts data collection after a save. SaveSettingsAsync checks its inputs and
 * copies every control into the shared Program.SettingsManager.Settings object. It then carries
 * over calorie-meter links the editor did not replace, writes the settings on a worker thread,
 * restarts the central sync service and monitoring, and finally restores the form. The driver
 * methods open an edit dialog, reject names already in the tree, and set _DriverTreeModified,
 * which the save clears along with _DataConnectionModified.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using MelroLix.CentralBems;
using MelroLix.ZeroEnergy;
using System.Windows.Forms;
using Renmevik.Controls;
using Renmevik.Drivers;
using Cryptograph;

namespace MelroLix
{
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Runs on the UI thread and yields at each await, so _IsSavingSettings is the guard that
        /// stops a second click from starting an overlapping save while one is still writing or
        /// restarting monitoring.
        /// </summary>
        private async Task SaveSettingsAsync()
        {
            if (_IsSavingSettings)
            {
                return;
            }

            // The checks run in a fixed order: central server settings, then control system links,
            // then the PIN. Each failure returns before any setting is touched, so a rejected save
            // leaves the stored settings exactly as they were.
            if (!ValidateCentralBemsSettings())
            {
                return;
            }

            if (!ValidateControlSystemLinks())
            {
                return;
            }

            // The length check and the parse together require six characters that int.TryParse
            // accepts. The stored value is the parsed number, so "001234" passes both checks and
            // is saved as 1234.
            if (PinNumber.Text.Length != 6)
            {
                AppMessageBox.Show("PIN 코드 자릿수가 맞지 않습니다.", "PIN 코드", MessageBoxButtons.OK, MessageBoxIcon.Error);
                PinNumber.Focus();
                return;
            }

            int pinNumber;
            if (!int.TryParse(PinNumber.Text, NumberStyles.None, CultureInfo.InvariantCulture, out pinNumber))
            {
                AppMessageBox.Show("PIN 코드는 0 ~ 9 사이의 숫자로만 입력해야 합니다.", "PIN 코드", MessageBoxButtons.OK, MessageBoxIcon.Error);
                PinNumber.Focus();
                return;
            }

            // Both change flags are computed before the settings are overwritten below, because
            // afterwards the stored values would already equal the new ones and no restart notice
            // would be shown.
            bool languageChanged = false;
            string cultureName = GetCultureName(Language.SelectedIndex);
            if (cultureName != Program.SettingsManager.Settings.CultureName)
            {
                languageChanged = true;
            }

            bool bemsModeChanged = false;
            if (BemsMode.Checked != Program.SettingsManager.Settings.BemsMode)
            {
                bemsModeChanged = true;
            }

            // Disabling the form blocks edits during the awaits, and the finally block undoes
            // these three assignments on every path, including exceptions.
            Enabled = false;
            UseWaitCursor = true;
            _IsSavingSettings = true;

            bool saveSucceeded = false;
            WaitMessageForm waitForm = WaitMessageForm.Open(this, "저장중입니다.\r\n잠시만 기다려 주세요.");
            try
            {
                // Every value is written into the shared settings object before SaveSettings runs.
                // If saving throws, the catch only shows the message, and the in-memory settings
                // still hold the new values.
                Program.SettingsManager.Settings.StartPage = StartPage.SelectedIndex;
                Program.SettingsManager.Settings.BaseYear = (int)BaseYear.Value;
                Program.SettingsManager.Settings.FullScreen = FullScreen.Checked;
                Program.SettingsManager.Settings.ShowLog = ShowLog.Checked;
                Program.SettingsManager.Settings.AutoRefresh = AutoRefresh.Checked;
                Program.SettingsManager.Settings.RefreshInterval = RefreshInterval.SelectedIndex;
                Program.SettingsManager.Settings.DisplayGenerationInConsumption = DisplayGenerationInConsumption.Checked;
                Program.SettingsManager.Settings.ShowDailyChartValuesAlways = ShowDailyChartValuesAlways.Checked;
                Program.SettingsManager.Settings.Demonstration = Demonstration.Checked;
                Program.SettingsManager.Settings.CompactDashboardBackgroundImage = CompactDashboardBackgroundImage.Text;
                Program.SettingsManager.Settings.CultureName = cultureName;
                Program.SettingsManager.Settings.EasyExit = EasyExit.Checked;
                Program.SettingsManager.Settings.BemsMode = BemsMode.Checked;
                // Both link arrays always hold five entries, so _ControlSystemLinkNames and
                // _ControlSystemLinkUrls must each have at least five controls. Blank boxes are
                // saved as empty strings after trimming.
                string[] controlSystemLinkNames = new string[5];
                string[] controlSystemLinkUrls = new string[5];
                for (int i = 0; i < controlSystemLinkNames.Length; i++)
                {
                    controlSystemLinkNames[i] = _ControlSystemLinkNames[i].Text.Trim();
                    controlSystemLinkUrls[i] = _ControlSystemLinkUrls[i].Text.Trim();
                }
                Program.SettingsManager.Settings.ControlSystemLinkNames = controlSystemLinkNames;
                Program.SettingsManager.Settings.ControlSystemLinkUrls = controlSystemLinkUrls;
                // ExternalUrl becomes the first non-blank link URL. For trimmed URLs ["", "", "a",
                // "b", ""] it is "a". When all five are blank, Array.Find returns null and the ??
                // stores an empty string instead.
                Program.SettingsManager.Settings.ExternalUrl = Array.Find(controlSystemLinkUrls, item => !string.IsNullOrWhiteSpace(item)) ?? string.Empty;
                Program.SettingsManager.Settings.DBServer = DBServer.Text;
                Program.SettingsManager.Settings.Database = Database.Text;
                Program.SettingsManager.Settings.UserId = UserId.Text;
                Program.SettingsManager.Settings.Password = Password.Text;
                // The explicit casts turn the control values into the setting types. Any
                // fractional part is dropped toward zero in the int casts further down, so 12.7
                // becomes a limit of 12.
                Program.SettingsManager.Settings.PowerTcvToJoule = (double)PowerTotalCalorificValueToJoule.Value;
                Program.SettingsManager.Settings.PowerTcvToCalorie = (double)PowerTotalCalorificValueToCalorie.Value;
                Program.SettingsManager.Settings.GasTcvToJoule = (double)GasTotalCalorificValueToJoule.Value;
                Program.SettingsManager.Settings.GasTcvToCalore = (double)GasTotalCalorificValueToCalorie.Value;
                Program.SettingsManager.Settings.GasNcvToJoule = (double)GasNetCalorificValueToJoule.Value;
                Program.SettingsManager.Settings.GasNcvToCalorie = (double)GasNetCalorificValueToCalorie.Value;
                Program.SettingsManager.Settings.PowerCarbonEmissionFactor = (double)PowerCarbonEmissionFactor.Value;
                Program.SettingsManager.Settings.GasCarbonEmissionFactor = (double)GasCarbonEmissionFactor.Value;
                Program.SettingsManager.Settings.PowerFirstEnergyConversionFactor = (double)PowerFirstEnergyConversionFactor.Value;
                Program.SettingsManager.Settings.FuelFirstEnergyConversionFactor = (double)FuelFirstEnergyConversionFactor.Value;
                Program.SettingsManager.Settings.DistrictHeatingFirstEnergyConversionFactor = (double)DistrictHeatingFirstEnergyConversionFactor.Value;
                Program.SettingsManager.Settings.DistrictCoolingFirstEnergyConversionFactor = (double)DistrictCoolingFirstEnergyConversionFactor.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfJan = (int)PowerLimitOfJan.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfFeb = (int)PowerLimitOfFeb.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfMar = (int)PowerLimitOfMar.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfApr = (int)PowerLimitOfApr.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfMay = (int)PowerLimitOfMay.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfJun = (int)PowerLimitOfJun.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfJul = (int)PowerLimitOfJul.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfAug = (int)PowerLimitOfAug.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfSep = (int)PowerLimitOfSep.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfOct = (int)PowerLimitOfOct.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfNov = (int)PowerLimitOfNov.Value;
                Program.SettingsManager.Settings.ThresholdStandard.PowerLimitOfDec = (int)PowerLimitOfDec.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfJan = (int)GasLimitOfJan.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfFeb = (int)GasLimitOfFeb.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfMar = (int)GasLimitOfMar.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfApr = (int)GasLimitOfApr.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfMay = (int)GasLimitOfMay.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfJun = (int)GasLimitOfJun.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfJul = (int)GasLimitOfJul.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfAug = (int)GasLimitOfAug.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfSep = (int)GasLimitOfSep.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfOct = (int)GasLimitOfOct.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfNov = (int)GasLimitOfNov.Value;
                Program.SettingsManager.Settings.ThresholdStandard.GasLimitOfDec = (int)GasLimitOfDec.Value;
                Program.SettingsManager.Settings.ThresholdStandard.TemperatureUpperLimit = (int)TemperatureUpperLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.TemperatureLowerLimit = (int)TemperatureLowerLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.HumidityUpperLimit = (int)HumidityUpperLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.HumidityLowerLimit = (int)HumidityLowerLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.CarbonDioxideUpperLimit = (int)CarbonDioxideUpperLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.FineDustGoodLimit = (int)FineDustGoodLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.FineDustNormalLimit = (int)FineDustNormalLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.FineDustBadLimit = (int)FineDustBadLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustGoodLimit = (int)UltraFineDustGoodLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustNormalLimit = (int)UltraFineDustNormalLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustBadLimit = (int)UltraFineDustBadLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.HchoUpperLimit = (int)HchoUpperLimit.Value;
                Program.SettingsManager.Settings.ThresholdStandard.TvocUpperLimit = (int)TvocUpperLimit.Value;
                Program.SettingsManager.Settings.PinNumber = pinNumber;
                // The tree is read back into terminals at save time, so edits made through the
                // driver dialogs only reach the settings through this line.
                Program.SettingsManager.Settings.Terminals = DriverTree.GetDrivers();

                // Must run before the next three assignments. It reads the previous
                // DataConnections and DecimalValues, which are still the stored ones here, and
                // copies any calorie-meter links missing from the edited lists. Once the
                // collections are replaced, those earlier links could no longer be recovered.
                PreserveVirtualCalorimeterSettings(Program.SettingsManager.Settings.DataConnections, Program.SettingsManager.Settings.DecimalValues);

                Program.SettingsManager.Settings.DataConnections = _DataConnections;
                Program.SettingsManager.Settings.Calculators = _Calculators;
                Program.SettingsManager.Settings.DecimalValues = _DecimalValues;
                Program.SettingsManager.Settings.RecordStop = RecordStop.Checked;
                Program.SettingsManager.Settings.CentralBemsEnabled = _CentralBemsEnabled.Checked;
                Program.SettingsManager.Settings.CentralBemsServerUrl = _CentralBemsServerUrl.Text.Trim();
                // The field site code is always cleared on save, whatever was stored before.
                Program.SettingsManager.Settings.CentralBemsFieldSiteCode = string.Empty;
                Program.SettingsManager.Settings.CentralBemsApiKey = _CentralBemsApiKey.Text;
                Program.SettingsManager.Settings.CentralBemsSendIntervalMinutes = (int)_CentralBemsSendInterval.Value;
                Program.SettingsManager.Settings.CentralBemsRequestTimeoutSeconds = (int)_CentralBemsRequestTimeout.Value;
                // BuildingId is only overwritten when a building is selected. With no selection,
                // the previously stored id is kept.
                if (Buildings.SelectedValue != null)
                {
                    Program.SettingsManager.Settings.BuildingId = (Guid)Buildings.SelectedValue;
                }

                // Writing runs on a thread-pool thread so the wait form keeps painting. The
                // continuation returns to the UI thread, where the sync service is restarted with
                // the new URL, key and intervals. The ?. skips the restart when no service exists.
                await Task.Run(() => Program.SettingsManager.SaveSettings());
                Program.CentralBemsSyncService?.Restart();

                // saveSucceeded is set before monitoring restarts. A failure in
                // StartMonitoringWithWaitAsync then lands in the catch, skipping the saved
                // messages, yet the form may still close because the settings file was written.
                _DriverTreeModified = false;
                _DataConnectionModified = false;
                saveSucceeded = true;
                // The first wait form is closed and nulled here so that the monitoring wait form
                // is not stacked on it, and so the finally block does not close it a second time.
                waitForm.Close();
                waitForm.Dispose();
                waitForm = null;

                await StartMonitoringWithWaitAsync();

                AppMessageBox.Show("저장되었습니다.", "변경사항 저장", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (languageChanged)
                {
                    // The Yes/No answer is not read, so this dialog only informs the user either
                    // way.
                    AppMessageBox.Show("언어가 변경되었습니다.\r\n적용하려면 프로그램을 재실행해야 합니다.", "변경사항 저장", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }

                if (bemsModeChanged)
                {
                    AppMessageBox.Show("시스템 모드가 변경되었습니다.\r\n적용하려면 프로그램을 재실행해야 합니다.", "변경사항 저장", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                AppMessageBox.Show(ex.Message, "변경사항 저장", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (waitForm != null)
                {
                    waitForm.Close();
                    waitForm.Dispose();
                }

                _IsSavingSettings = false;
                UseWaitCursor = false;
                Enabled = true;

                // Close is posted with BeginInvoke so it runs after this method has re-enabled the
                // form and returned. Resetting _CloseAfterSave first stops a later save from
                // closing the form again. IsDisposed guards against posting to a form that is
                // already gone.
                if (saveSucceeded && _CloseAfterSave && !IsDisposed)
                {
                    _CloseAfterSave = false;
                    BeginInvoke(new Action(Close));
                }
            }
        }

        /// <summary>
        /// Blocking counterpart of StartMonitoringWithWaitAsync for callers that cannot await. It
        /// polls the background start every 50 ms and pumps messages with DoEvents so the wait form
        /// stays responsive.
        /// </summary>
        private void StartMonitoringWithWait()
        {
            WaitMessageForm waitForm = WaitMessageForm.Open(this, "데이터 수집 시작중입니다.\r\n잠시만 기다려 주세요.");
            try
            {
                Task startTask = Task.Run(() => Program.SettingsManager.StartMonitoring());
                while (!startTask.IsCompleted)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                // GetResult rethrows the task's own exception rather than an AggregateException.
                // On failure _MonitoringRestarted stays unchanged and the finally still closes the
                // wait form.
                startTask.GetAwaiter().GetResult();
                _MonitoringRestarted = true;
            }
            finally
            {
                waitForm.Close();
                waitForm.Dispose();
            }
        }

        /// <summary>
        /// Starts monitoring on a thread-pool thread behind a wait form. An exception from
        /// StartMonitoring reaches the caller only after the wait form is closed, and
        /// _MonitoringRestarted is set only when the start completes.
        /// </summary>
        private async Task StartMonitoringWithWaitAsync()
        {
            WaitMessageForm waitForm = WaitMessageForm.Open(this, "데이터 수집 시작중입니다.\r\n잠시만 기다려 주세요.");
            try
            {
                await Task.Run(() => Program.SettingsManager.StartMonitoring());
                _MonitoringRestarted = true;
            }
            finally
            {
                waitForm.Close();
                waitForm.Dispose();
            }
        }

        /// <summary>
        /// Copies calorie-meter links from the stored collections into the edited ones when the
        /// editor has no connection for that meter. For example, if stored link A→D1 exists and
        /// _DataConnections has nothing from A, a clone of A→D1 is added, plus a clone of D1 if
        /// _DecimalValues lacks its id. If the editor has any connection from A, the stored one is
        /// ignored and the edited list wins.
        /// </summary>
        private void PreserveVirtualCalorimeterSettings(DataConnectionCollection sourceConnections, DecimalValueCollection sourceDecimalValues)
        {
            foreach (DataConnection connection in sourceConnections)
            {
                if (!IsVirtualCalorimeterConnection(connection) || ContainsInputOwner(_DataConnections, connection.Input.Owner))
                {
                    continue;
                }

                _DataConnections.Add(connection.Clone());
                // The cast always succeeds here because IsVirtualCalorimeterConnection has already
                // required the output to be a DecimalValueNodePoint.
                DecimalValueNodePoint point = connection.Output as DecimalValueNodePoint;
                DecimalValue decimalValue = GetDecimalValue(sourceDecimalValues, point.Owner);
                // The id check keeps one decimal value per id when several preserved links share
                // the same output.
                if (decimalValue != null && _DecimalValues.IndexOf(decimalValue.DecimalValueId) < 0)
                {
                    _DecimalValues.Add(decimalValue.Clone());
                }
            }
        }

        /// <summary>
        /// Validate is evaluated before Input.Owner is read, so the meter kind is only looked up
        /// for non-null connections that pass validation.
        /// </summary>
        private bool IsVirtualCalorimeterConnection(DataConnection connection)
        {
            return connection != null
                && connection.Validate()
                && MelroLix.ZeroEnergy.Core.GetMeterKind(connection.Input.Owner) == MelroLix.ZeroEnergy.MeterKind.Calorie
                && connection.Output is DecimalValueNodePoint;
        }

        /// <summary>
        /// Null and invalid entries are skipped rather than matched. An invalid edited connection
        /// therefore does not stop a stored link for the same meter from being preserved.
        /// </summary>
        private bool ContainsInputOwner(DataConnectionCollection connections, Guid owner)
        {
            foreach (DataConnection connection in connections)
            {
                if (connection != null && connection.Validate() && connection.Input.Owner == owner)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when the id is absent, and callers test for that instead of handling an
        /// index of -1.
        /// </summary>
        private DecimalValue GetDecimalValue(DecimalValueCollection decimalValues, Guid decimalValueId)
        {
            int index = decimalValues.IndexOf(decimalValueId);
            if (index < 0)
            {
                return null;
            }
            return decimalValues[index];
        }

        /// <summary>
        /// Searches only two levels under the tree's single root: the top-level driver or driver
        /// set nodes and their direct children. It compares TreeNode.Name with a case-sensitive ==.
        /// A null or empty name is never reported as a duplicate. DriverTree must already contain
        /// its root node, or Nodes[0] throws.
        /// </summary>
        private bool CheckDuplicate(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                foreach (TreeNode node in DriverTree.Nodes[0].Nodes)
                {
                    if (node.Name == name)
                    {
                        return true;
                    }

                    foreach (TreeNode child in node.Nodes)
                    {
                        if (child.Name == name)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Like CheckDuplicate but ignores the node being edited, so renaming a node to its own
        /// current name passes. When the edited node is a top-level set, its whole branch is
        /// skipped, so its own children are not compared. A null node always returns false.
        /// </summary>
        private bool CheckDuplicateWithoutCurrentNode(TreeNode currentNode, string name)
        {
            if (currentNode != null && !string.IsNullOrEmpty(name))
            {
                foreach (TreeNode node in DriverTree.Nodes[0].Nodes)
                {
                    if (node != currentNode)
                    {
                        if (node.Name == name)
                        {
                            return true;
                        }

                        foreach (TreeNode child in node.Nodes)
                        {
                            if (child != currentNode && child.Name == name)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Maps the language list index to a culture name: 0 gives "ko-KR" and every other index
        /// gives "en-US". GetCulture is the inverse.
        /// </summary>
        private string GetCultureName(int culture)
        {
            switch (culture)
            {
                case 0:
                    return "ko-KR";
                default:
                    return "en-US";
            }
        }

        /// <summary>
        /// Any name other than "ko-KR", including null, maps to index 1, so an unknown stored
        /// culture shows as the second language.
        /// </summary>
        private int GetCulture(string name)
        {
            switch (name)
            {
                case "ko-KR":
                    return 0;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Adds a top-level driver node with no terminal. A null driver returns null, so callers
        /// leave _DriverTreeModified unchanged.
        /// </summary>
        private DriverTreeNode AddDriverNode(IDriver driver)
        {
            DriverTreeNode node = null;
            if (driver != null)
            {
                node = DriverTree.AddDriverNode((ITerminal)null, driver);
            }
            return node;
        }

        /// <summary>
        /// Same as the overload above, but places the driver under the given driver set node.
        /// </summary>
        private DriverTreeNode AddDriverNode(DriverSetTreeNode parent, IDriver driver)
        {
            DriverTreeNode node = null;
            if (driver != null)
            {
                node = DriverTree.AddDriverNode(parent, (ITerminal)null, driver);
            }
            return node;
        }

        /// <summary>
        /// Adds a top-level driver set node with no parent. A null set returns null, and the
        /// callers then leave _DriverTreeModified unset.
        /// </summary>
        private DriverSetTreeNode AddDriverSetNode(IDriverSet driverSet)
        {
            DriverSetTreeNode parent = null;
            if (driverSet != null)
            {
                parent = DriverTree.AddDriverSetNode(null, driverSet);
            }
            return parent;
        }

        /// <summary>
        /// When a driver set node is selected, the new driver goes under it and the set is passed
        /// to the dialog. If that set is not a ModbusTcpDriverSet, parent is still used while the
        /// dialog receives a null set.
        /// </summary>
        private void NewModbusTcpDriverNode(ModbusTcpDriver driver, bool custom = false)
        {
            ModbusTcpDriverSet driverSet = null;
            DriverSetTreeNode parent = null;
            if (DriverTree.SelectedNode != null && DriverTree.SelectedNode is DriverSetTreeNode)
            {
                parent = DriverTree.SelectedNode as DriverSetTreeNode;
                driverSet = parent.DriverSet as ModbusTcpDriverSet;
            }

            ModbusTcpDriverEditForm driverEditForm = new ModbusTcpDriverEditForm(driver, driverSet, false, custom);
            // The continue handler is attached only while this dialog is open and detached
            // afterwards, so repeated adds do not stack handlers on forms.
            driverEditForm.RaiseContinueEvent += ModbusTcpDriverEditForm_RaiseContinueEvent;
            if (driverEditForm.ShowDialog() == DialogResult.OK)
            {
                // A duplicate name reports an error and reopens a fresh dialog seeded with the
                // driver originally passed in, recursing until the user picks a unique name or
                // cancels.
                if (CheckDuplicate(driverEditForm.Driver.Name))
                {
                    AppMessageBox.Show("중복된 이름의 드라이버가 이미 있습니다.", "드라이버 추가", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NewModbusTcpDriverNode(driver, custom);
                }
                else
                {
                    if (parent != null)
                    {
                        if (AddDriverNode(parent, driverEditForm.Driver) != null)
                        {
                            _DriverTreeModified = true;
                        }
                    }
                    else if (AddDriverNode(driverEditForm.Driver) != null)
                    {
                        _DriverTreeModified = true;
                    }
                }
            }
            driverEditForm.RaiseContinueEvent -= ModbusTcpDriverEditForm_RaiseContinueEvent;
            driverEditForm.Dispose();
        }

        /// <summary>
        /// Adds a top-level BACnet/IP driver. It always goes at the top level, whatever node is
        /// selected. A duplicate name reopens the dialog with the original driver.
        /// </summary>
        private void NewBacnetIpDriverNode(Renmevik.Drivers.Bacnet.BacnetIpDriver driver)
        {
            BacnetIpDriverEditForm driverEditForm = new BacnetIpDriverEditForm(driver, false);
            if (driverEditForm.ShowDialog() == DialogResult.OK)
            {
                if (CheckDuplicate(driverEditForm.Driver.Name))
                {
                    AppMessageBox.Show("중복된 이름의 드라이버가 이미 있습니다.", "드라이버 추가", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NewBacnetIpDriverNode(driver);
                }
                else
                {
                    if (AddDriverNode(driverEditForm.Driver) != null)
                    {
                        _DriverTreeModified = true;
                    }
                }
            }
            driverEditForm.Dispose();
        }

        /// <summary>
        /// Adds a top-level SqlServerReader driver with the same duplicate-name retry as the other
        /// add methods.
        /// </summary>
        private void NewSqlServerDriverNode(Renmevik.Drivers.SqlServer.SqlServerReader driver)
        {
            SqlServerEditForm driverEditForm = new SqlServerEditForm(driver, false);
            if (driverEditForm.ShowDialog() == DialogResult.OK)
            {
                if (CheckDuplicate(driverEditForm.Driver.Name))
                {
                    AppMessageBox.Show("중복된 이름의 드라이버가 이미 있습니다.", "드라이버 추가", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NewSqlServerDriverNode(driver);
                }
                else
                {
                    if (AddDriverNode(driverEditForm.Driver) != null)
                    {
                        _DriverTreeModified = true;
                    }
                }
            }
            driverEditForm.Dispose();
        }

        /// <summary>
        /// Adds a top-level RestApiDriver with the same duplicate-name retry as the other add
        /// methods.
        /// </summary>
        private void NewRestApiDriverNode(Renmevik.Drivers.RestApiDriver driver)
        {
            RestApiDriverEditForm driverEditForm = new RestApiDriverEditForm(driver, false);
            if (driverEditForm.ShowDialog() == DialogResult.OK)
            {
                if (CheckDuplicate(driverEditForm.Driver.Name))
                {
                    AppMessageBox.Show("중복된 이름의 드라이버가 이미 있습니다.", "드라이버 추가", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NewRestApiDriverNode(driver);
                }
                else
                {
                    if (AddDriverNode(driverEditForm.Driver) != null)
                    {
                        _DriverTreeModified = true;
                    }
                }
            }
            driverEditForm.Dispose();
        }

        /// <summary>
        /// Adds a top-level Modbus TCP driver set. Set names are checked against drivers and sets
        /// alike, because CheckDuplicate compares every node in the first two levels.
        /// </summary>
        private void NewModbusTcpDriverSetNode(ModbusTcpDriverSet driverSet)
        {
            ModbusTcpDriverSetEditForm driverSetEditForm = new ModbusTcpDriverSetEditForm(driverSet, false);
            driverSetEditForm.RaiseContinueEvent += ModbusTcpDriverSetEditForm_RaiseContinueEvent;
            if (driverSetEditForm.ShowDialog() == DialogResult.OK)
            {
                if (CheckDuplicate(driverSetEditForm.DriverSet.Name))
                {
                    AppMessageBox.Show("중복된 이름의 드라이버셋이 이미 있습니다.", "드라이버셋 추가", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    NewModbusTcpDriverSetNode(driverSet);
                }
                else
                {
                    if (AddDriverSetNode(driverSetEditForm.DriverSet) != null)
                    {
                        _DriverTreeModified = true;
                    }
                }
            }
            driverSetEditForm.RaiseContinueEvent -= ModbusTcpDriverSetEditForm_RaiseContinueEvent;
            driverSetEditForm.Dispose();
        }

        /// <summary>
        /// Sends a node to its type's edit method. The driver types are tried in order and the
        /// first match wins. A driver of any other type, or any other node kind, is left unedited.
        /// </summary>
        private void EditNode(TreeNode node)
        {
            if (node is DriverTreeNode)
            {
                DriverTreeNode driverNode = node as DriverTreeNode;
                ModbusTcpDriver modbusDriver = driverNode.Driver as ModbusTcpDriver;
                if (modbusDriver != null)
                {
                    EditModbusTcpDriverNode(driverNode, modbusDriver);
                    return;
                }

                Renmevik.Drivers.Bacnet.BacnetIpDriver bacnetDriver = driverNode.Driver as Renmevik.Drivers.Bacnet.BacnetIpDriver;
                if (bacnetDriver != null)
                {
                    EditBacnetIpDriverNode(driverNode, bacnetDriver);
                    return;
                }

                Renmevik.Drivers.SqlServer.SqlServerReader sqlServerDriver = driverNode.Driver as Renmevik.Drivers.SqlServer.SqlServerReader;
                if (sqlServerDriver != null)
                {
                    EditSqlServerNode(driverNode, sqlServerDriver);
                    return;
                }

                Renmevik.Drivers.RestApiDriver restApiDriver = driverNode.Driver as Renmevik.Drivers.RestApiDriver;
                if (restApiDriver != null)
                {
                    EditRestApiDriverNode(driverNode, restApiDriver);
                    return;
                }
            }
            else if (node is DriverSetTreeNode)
            {
                DriverSetTreeNode driverSetNode = node as DriverSetTreeNode;
                ModbusTcpDriverSet driverSet = driverSetNode.DriverSet as ModbusTcpDriverSet;
                if (driverSet != null)
                {
                    EditModbusTcpDriverSetNode(driverSetNode, driverSet);
                }
            }
        }

        /// <summary>
        /// The parent set, when present, is passed so the dialog can show the driver in its set.
        /// The custom flag is derived from the driver's runtime type, so a CustomModbus driver
        /// reopens in custom mode.
        /// </summary>
        private void EditModbusTcpDriverNode(DriverTreeNode node, ModbusTcpDriver driver)
        {
            ModbusTcpDriverSet driverSet = null;
            if (node.Parent is DriverSetTreeNode)
            {
                driverSet = (node.Parent as DriverSetTreeNode).DriverSet as ModbusTcpDriverSet;
            }

            bool custom = driver is CustomModbus;
            ModbusTcpDriverEditForm driverEditForm = new ModbusTcpDriverEditForm(driver, driverSet, true, custom);
            if (driverEditForm.ShowDialog() == DialogResult.OK)
            {
                // On a duplicate name the dialog is reopened with the driver the dialog returned,
                // keeping the user's other edits, and the tree is only updated once the name is
                // unique.
                if (CheckDuplicateWithoutCurrentNode(node, driverEditForm.Driver.Name))
                {
                    AppMessageBox.Show("중복된 이름의 드라이버가 이미 있습니다.", "드라이버 정보 수정", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EditModbusTcpDriverNode(node, driverEditForm.Driver);
                }
                else
                {
                    DriverTree.EditDriverNode(node, driverEditForm.Driver);
                    _DriverTreeModified = true;
                }
            }
            driverEditForm.Dispose();
        }

        /// <summary>
        /// Edits a Modbus TCP driver set. Because CheckDuplicateWithoutCurrentNode skips this
        /// node's whole branch, its child drivers may share the set's new name.
        /// </summary>
        private void EditModbusTcpDriverSetNode(DriverSetTreeNode node, ModbusTcpDriverSet driverSet)
        {
            ModbusTcpDriverSetEditForm driverSetEditForm = new ModbusTcpDriverSetEditForm(driverSet, true);
            if (driverSetEditForm.ShowDialog() == DialogResult.OK)
            {
                if (CheckDuplicateWithoutCurrentNode(node, driverSetEditForm.DriverSet.Name))
                {
                    AppMessageBox.Show("중복된 이름의 드라이버가 이미 있습니다.", "드라이버 정보 수정", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EditModbusTcpDriverSetNode(node, driverSetEditForm.DriverSet);
                }
                else
                {
                    DriverTree.EditDriverSetNode(node, driverSetEditForm.DriverSet);
                    _DriverTreeModified = true;
                }
            }
            driverSetEditForm.Dispose();
        }

        /// <summary>
        /// Edits a BACnet/IP driver node, retrying with the dialog's returned driver until its name
        /// is unique among the other nodes.
        /// </summary>
        private void EditBacnetIpDriverNode(DriverTreeNode node, Renmevik.Drivers.Bacnet.BacnetIpDriver driver)
        {
            BacnetIpDriverEditForm driverEditForm = new BacnetIpDriverEditForm(driver, true);
            if (driverEditForm.ShowDialog() == DialogResult.OK)
            {
                if (CheckDuplicateWithoutCurrentNode(node, driverEditForm.Driver.Name))
                {
                    AppMessageBox.Show("중복된 이름의 드라이버가 이미 있습니다.", "드라이버 정보 수정", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EditBacnetIpDriverNode(node, driverEditForm.Driver);
                }
                else
                {
                    DriverTree.EditDriverNode(node, driverEditForm.Driver);
                    _DriverTreeModified = true;
                }
            }
            driverEditForm.Dispose();
        }

        /// <summary>
        /// Edits a SqlServerReader node, with the same retry-on-duplicate loop as the other edit
        /// methods.
        /// </summary>
        private void EditSqlServerNode(DriverTreeNode node, Renmevik.Drivers.SqlServer.SqlServerReader driver)
        {
            SqlServerEditForm driverEditForm = new SqlServerEditForm(driver, true);
            if (driverEditForm.ShowDialog() == DialogResult.OK)
            {
                if (CheckDuplicateWithoutCurrentNode(node, driverEditForm.Driver.Name))
                {
                    AppMessageBox.Show("중복된 이름의 드라이버가 이미 있습니다.", "드라이버 정보 수정", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EditSqlServerNode(node, driverEditForm.Driver);
                }
                else
                {
                    DriverTree.EditDriverNode(node, driverEditForm.Driver);
                    _DriverTreeModified = true;
                }
            }
            driverEditForm.Dispose();
        }

        /// <summary>
        /// Edits a RestApiDriver node, with the same retry-on-duplicate loop as the other edit
        /// methods.
        /// </summary>
        private void EditRestApiDriverNode(DriverTreeNode node, Renmevik.Drivers.RestApiDriver driver)
        {
            RestApiDriverEditForm driverEditForm = new RestApiDriverEditForm(driver, true);
            if (driverEditForm.ShowDialog() == DialogResult.OK)
            {
                if (CheckDuplicateWithoutCurrentNode(node, driverEditForm.Driver.Name))
                {
                    AppMessageBox.Show("중복된 이름의 드라이버가 이미 있습니다.", "드라이버 정보 수정", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    EditRestApiDriverNode(node, driverEditForm.Driver);
                }
                else
                {
                    DriverTree.EditDriverNode(node, driverEditForm.Driver);
                    _DriverTreeModified = true;
                }
            }
            driverEditForm.Dispose();
        }

        /// <summary>
        /// The auto-start option is shown only when the Task Scheduler root folder has no task
        /// named "Zenersys". The using block releases the TaskService connection after the check.
        /// </summary>
        private void UpdateRegisterForAutoStart()
        {
            using (Microsoft.Win32.TaskScheduler.TaskService taskService = new Microsoft.Win32.TaskScheduler.TaskService())
            {
                RegisterForAutoStart.Visible = taskService.RootFolder.Tasks.Exists("Zenersys") == false;
            }
        }

        /// <summary>
        /// Standard form cleanup: designer components are disposed only on an explicit Dispose, and
        /// then the base form releases its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Driver Node Menu

        /// <summary>
        /// Each menu handler creates a new driver of its item's type with default values and opens
        /// the Modbus TCP add dialog, which places it under the selected driver set if there is
        /// one.
        /// </summary>
        private void dMVC100ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Renmevik.Drivers.VeldaVio.dmvc100 driver = new Renmevik.Drivers.VeldaVio.dmvc100();
            NewModbusTcpDriverNode(driver);
        }

        /// <summary>
        /// Same flow as the handler above, for this item's driver type.
        /// </summary>
        private void tCBTAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Renmevik.Drivers.Omni.GreenFlowTcbTa driver = new Renmevik.Drivers.Omni.GreenFlowTcbTa();
            NewModbusTcpDriverNode(driver);
        }

        /// <summary>
        /// Same flow as the other Modbus TCP menu items.
        /// </summary>
        private void vIPAM3300FToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Renmevik.Drivers.Vitzro.Vipam3300f driver = new Renmevik.Drivers.Vitzro.Vipam3300f();
            NewModbusTcpDriverNode(driver);
        }

        /// <summary>
        /// Same flow as the other Modbus TCP menu items.
        /// </summary>
        private void vIPAM3000FIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Renmevik.Drivers.Vitzro.Vipam3000fi driver = new Renmevik.Drivers.Vitzro.Vipam3000fi();
            NewModbusTcpDriverNode(driver);
        }

        /// <summary>
        /// Same flow as the other Modbus TCP menu items, with custom left false.
        /// </summary>
        private void bLUECOD200NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Renmevik.Drivers.BluEco.BluEcoD200New driver = new Renmevik.Drivers.BluEco.BluEcoD200New();
            NewModbusTcpDriverNode(driver);
        }

        #endregion Driver Node Menu
    }
}
