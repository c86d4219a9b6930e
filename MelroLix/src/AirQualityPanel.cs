/*
 * Builds a vertical stack of linear gauges, one for each sensor an air-quality meter reports, and
 * keeps their values current. The constructor that takes an id fetches the meter and this year's
 * threshold. A per-sensor Set method then draws colored bands from that threshold, or from the
 * default standard in settings when there is none, and each gauge is tagged with its sensor type.
 * Start then launches a loop that re-reads the meter every two seconds and posts the readings to
 * the UI thread, matching gauges by tag. Panel font and color changes are pushed to the title and
 * every gauge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Renmevik.Controls;

namespace MelroLix
{
    /// <summary>
    /// 대기환경측정기 패널 클래스
    /// </summary>
    public partial class AirQualityPanel : UserControl
    {
        #region 속성 - 기본(Basic)
        /// <summary>
        /// 대기환경측정기 식별자
        /// <para>대기환경측정기를 구분하는 값입니다.</para>
        /// </summary>
        private Guid _AirQualityMeterId;

        /// <summary>
        /// 자동 갱신 작업 개체
        /// </summary>
        private Task _UpdateTask = null;

        /// <summary>
        /// 자동 갱신 작업 취소 토큰
        /// </summary>
        private CancellationTokenSource _UpdateCancelToken = null;
        #endregion

        #region 속성 - 제목 텍스트(Title)
        /// <summary>
        /// 제목 텍스트
        /// </summary>
        [Category("Appearance")]
        [Description("컨트롤의 제목입니다.")]
        public string Title
        {
            // Reads and writes the title label directly, so the text is stored only in TitleBox.
            get { return this.TitleBox.Text; }
            set { this.TitleBox.Text = value; }
        }
        #endregion

        /// <summary>
        /// 컨트롤의 새 인스턴스를 초기화합니다.
        /// </summary>
        public AirQualityPanel()
        {
            // This constructor only builds the title label and the empty gauge stack; no meter is
            // bound and no refresh runs.
            InitializeComponent();
        }

        /// <summary>
        /// 컨트롤의 새 인스턴스를 초기화합니다.
        /// <para>대기환경측정기 식별자로 지정한 대기환경측정기를 표시하는 기본 대시보드를 만듭니다.</para>
        /// </summary>
        /// <param name="airQualityMeterId">대기환경측정기 식별자</param>
        public AirQualityPanel(Guid airQualityMeterId)
            : this()
        {
            // Kept because UpdateAsync looks the meter up again by this id on every tick.
            _AirQualityMeterId = airQualityMeterId;

            // 대기환경측정기
            var airQualityMeter = ZeroEnergy.Core.GetAirQualityMeter(airQualityMeterId, true);

            // If the meter is not found, the panel holds no gauges and Start is never called, so
            // there is no refresh task and Stop does nothing.
            if (airQualityMeter != null)
            {
                // 임계 값
                var threshold = ZeroEnergy.Core.GetAirQualityThreshold(airQualityMeter.AirQualityMeterId, DateTime.Today.Year);

                // 사용하는 센서
                var sensors = airQualityMeter.GetSensors();

                // Gauges are added in the order GetSensors returns. Each gauge's Tag holds its
                // PresentValueType, which UpdateAsync later unboxes to pick the reading. The white
                // text colors set here hold until ForeColor changes.
                foreach (var sensor in sensors)
                {
                    // 온습도 게이지
                    var gauge = new AdvancedLinearGauge()
                    {
                        Width = 334, Height = 54,
                        Margin = new Padding(0, 5, 0, 8),
                        TitleForeColor = Color.White,
                        ValueForeColor = Color.White,
                        PointerColor = Color.Yellow,
                        TickLabelVisible = true,
                        Tag = sensor
                    };

                    // Each case fills in title, unit, format, range and bands. The threshold may
                    // be null, in which case every Set method uses the default standard in
                    // settings. A sensor type with no case is still added, as an unconfigured
                    // gauge.
                    switch (sensor)
                    {
                        case PresentValueType.Temperature:
                            SetTemperatureGauge(ref gauge, threshold);
                            break;

                        case PresentValueType.RelativeHumidity:
                            SetHumidityGauge(ref gauge, threshold);
                            break;

                        case PresentValueType.CarbonDioxide:
                            SetCarbonDioxideGauge(ref gauge, threshold);
                            break;

                        case PresentValueType.CarbonMonoxide:
                            SetCarbonMonoxideGauge(ref gauge, threshold);
                            break;

                        case PresentValueType.ParticulateMatterTen:
                            SetParticulateMatterTenGauge(ref gauge, threshold);
                            break;

                        case PresentValueType.ParticulateMatterTwoPointFive:
                            SetParticulateMatterTwoPointFiveGauge(ref gauge, threshold);
                            break;

                        case PresentValueType.ParticulateMatterOne:
                            SetParticulateMatterOneGauge(ref gauge, threshold);
                            break;

                        case PresentValueType.Formaldehyde:
                            SetFormaldehydeGauge(ref gauge, threshold);
                            break;

                        case PresentValueType.TotalVolatileOrganicCompounds:
                            SetTotalVolatileOrganicCompoundsGauge(ref gauge, threshold);
                            break;
                    }

                    // GaugeStack flows top-down and auto-sizes, so each added gauge lands below
                    // the previous one and the panel grows to fit.
                    GaugeStack.Controls.Add(gauge);
                }

                // 표시 갱신 시작
                Start();
            }
        }

        /// <summary>
        /// Runs when the panel is finalized and cancels the refresh loop through Stop, which
        /// returns without waiting for the loop to end.
        /// </summary>
        ~AirQualityPanel()
        {
            // 표시 갱신 중지
            Stop();
        }

        #region 이벤트 처리기 - 컨트롤(Control)
        /// <summary>
        /// Only the font family follows the panel. Gauge labels and titles stay at 9 points, and
        /// the value font is always Consolas 20 bold, so a 12-point panel font still gives 9-point
        /// gauge labels. Each gauge receives new Font objects.
        /// </summary>
        private void AirQualityPanel_FontChanged(object sender, EventArgs e)
        {
            this.TitleBox.Font = this.Font;

            for (int i = 0; i < this.GaugeStack.Controls.Count; i++)
            {
                var gauge = this.GaugeStack.Controls[i] as AdvancedLinearGauge;
                gauge.Font = new Font(this.Font.FontFamily, 9.0F, FontStyle.Regular);
                gauge.TitleFont = new Font(this.Font.FontFamily, 9.0F, FontStyle.Regular);
                gauge.ValueFont = new Font("Consolas", 20.0F, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Replaces the white title and value colors set in the constructor, so after any ForeColor
        /// change all gauge text matches the panel.
        /// </summary>
        private void AirQualityPanel_ForeColorChanged(object sender, EventArgs e)
        {
            this.TitleBox.ForeColor = this.ForeColor;

            for (int i = 0; i < this.GaugeStack.Controls.Count; i++)
            {
                var gauge = this.GaugeStack.Controls[i] as AdvancedLinearGauge;
                gauge.ForeColor = this.ForeColor;
                gauge.TitleForeColor = this.ForeColor;
                gauge.ValueForeColor = this.ForeColor;
            }
        }

        /// <summary>
        /// Keeps the title and every gauge on the panel's background. GaugeBackColor, which some
        /// Set methods assign, is a separate property and is not changed here.
        /// </summary>
        private void AirQualityPanel_BackColorChanged(object sender, EventArgs e)
        {
            this.TitleBox.BackColor = this.BackColor;

            for (int i = 0; i < this.GaugeStack.Controls.Count; i++)
            {
                (this.GaugeStack.Controls[i] as AdvancedLinearGauge).BackColor = this.BackColor;
            }
        }
        #endregion

        #region 메소드 - 게이지 설정(SetGauge)
        /// <summary>
        /// 온도 게이지 속성을 설정합니다.
        /// </summary>
        /// <param name="gauge">게이지</param>
        private void SetTemperatureGauge(ref AdvancedLinearGauge gauge, AirQualityThreshold threshold)
        {
            // Scale runs from -10 to 45, with a single band between the lower and upper limits.
            gauge.Title = "온도";
            gauge.Unit = "℃";
            gauge.Format = "N1";
            gauge.Minimum = -10;
            gauge.Maximum = 45;

            int lo;
            int hi;
            if (threshold != null)
            {
                // A missing yearly limit becomes 0 through GetValueOrDefault. The settings
                // standard is used only when no threshold exists at all, not for each missing
                // field.
                lo = threshold.TemperatureLowerLimit.GetValueOrDefault();
                hi = threshold.TemperatureUpperLimit.GetValueOrDefault();
            }
            else
            {
                lo = Program.SettingsManager.Settings.ThresholdStandard.TemperatureLowerLimit;
                hi = Program.SettingsManager.Settings.ThresholdStandard.TemperatureUpperLimit;
            }

            // With limits 18 and 26, the band covers 18 to 26, and a reading of 30 falls past the
            // band's end on the unbanded part of the scale.
            gauge.Scales.Add(new Scale()
            {
                Start = lo,
                End = hi,
                BackColor = Color.FromArgb(53, 192, 156)
            });
        }

        /// <summary>
        /// 습도 게이지 속성을 설정합니다.
        /// </summary>
        /// <param name="gauge">게이지</param>
        private void SetHumidityGauge(ref AdvancedLinearGauge gauge, AirQualityThreshold threshold)
        {
            // Same pattern as temperature, on a 0 to 100 percent scale, with its own band color.
            gauge.Title = "습도";
            gauge.Unit = "%";
            gauge.Format = "N1";
            gauge.Minimum = 0;
            gauge.Maximum = 100;

            int lo;
            int hi;
            if (threshold != null)
            {
                lo = threshold.HumidityLowerLimit.GetValueOrDefault();
                hi = threshold.HumidityUpperLimit.GetValueOrDefault();
            }
            else
            {
                lo = Program.SettingsManager.Settings.ThresholdStandard.HumidityLowerLimit;
                hi = Program.SettingsManager.Settings.ThresholdStandard.HumidityUpperLimit;
            }

            gauge.Scales.Add(new Scale()
            {
                Start = lo,
                End = hi,
                BackColor = Color.FromArgb(54, 162, 235)
            });
        }

        /// <summary>
        /// 이산화탄소 게이지 속성을 설정합니다.
        /// </summary>
        /// <param name="gauge">게이지</param>
        private void SetCarbonDioxideGauge(ref AdvancedLinearGauge gauge, AirQualityThreshold threshold)
        {
            // Only an upper limit applies, so the single band starts at 0. GaugeBackColor is set
            // here, but not on the temperature, humidity or dust gauges.
            gauge.Title = "이산화탄소";
            gauge.Unit = "ppm";
            gauge.Format = "N0";
            gauge.Minimum = 0;
            gauge.Maximum = 1300;
            gauge.GaugeBackColor = Color.FromArgb(217, 63, 114);

            int hi;
            if (threshold != null)
            {
                hi = threshold.CarbonDioxideUpperLimit.GetValueOrDefault();
            }
            else
            {
                hi = Program.SettingsManager.Settings.ThresholdStandard.CarbonDioxideUpperLimit;
            }

            // With a limit of 1000, the band covers 0 to 1000 of the 0 to 1300 scale, and any
            // reading above 1000 lies beyond it.
            gauge.Scales.Add(new Scale()
            {
                Start = 0,
                End = hi,
                BackColor = Color.FromArgb(53, 192, 156)
            });
        }

        /// <summary>
        /// 일산화탄소 게이지 속성을 설정합니다.
        /// </summary>
        /// <param name="gauge">게이지</param>
        private void SetCarbonMonoxideGauge(ref AdvancedLinearGauge gauge, AirQualityThreshold threshold)
        {
            // Same shape as the carbon dioxide gauge, on a 0 to 50 ppm scale, with one band from 0
            // up to the limit read below.
            gauge.Title = "일산화탄소";
            gauge.Unit = "ppm";
            gauge.Format = "N0";
            gauge.Minimum = 0;
            gauge.Maximum = 50;
            gauge.GaugeBackColor = Color.FromArgb(217, 63, 114);

            int hi;
            if (threshold != null)
            {
                hi = threshold.CarbonDioxideUpperLimit.GetValueOrDefault();
            }
            else
            {
                hi = Program.SettingsManager.Settings.ThresholdStandard.CarbonDioxideUpperLimit;
            }

            gauge.Scales.Add(new Scale()
            {
                Start = 0,
                End = hi,
                BackColor = Color.FromArgb(53, 192, 156)
            });
        }

        /// <summary>
        /// 미세먼지 농도 게이지 속성을 설정합니다.
        /// </summary>
        /// <param name="gauge">게이지</param>
        private void SetParticulateMatterTenGauge(ref AdvancedLinearGauge gauge, AirQualityThreshold threshold)
        {
            // Four consecutive bands split the 0 to 200 range at the good, normal and bad limits,
            // each band starting where the previous one ends.
            gauge.Title = "미세먼지(PM10)";
            gauge.Unit = "㎍/㎥";
            gauge.Format = "N0";
            gauge.Minimum = 0;
            gauge.Maximum = 200;

            int lo;
            int na;
            int hi;
            if (threshold != null)
            {
                lo = threshold.FineDustGoodLimit.GetValueOrDefault();
                na = threshold.FineDustNormalLimit.GetValueOrDefault();
                hi = threshold.FineDustBadLimit.GetValueOrDefault();
            }
            else
            {
                lo = Program.SettingsManager.Settings.ThresholdStandard.FineDustGoodLimit;
                na = Program.SettingsManager.Settings.ThresholdStandard.FineDustNormalLimit;
                hi = Program.SettingsManager.Settings.ThresholdStandard.FineDustBadLimit;
            }

            // With limits 30, 80 and 150, the bands are 0 to 30, 30 to 80, 80 to 150 and 150 to
            // 200. The bands follow one another without overlap only when the limits rise in that
            // order.
            gauge.Scales.Add(new Scale()
            {
                Start = 0,
                End = lo,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(28, 139, 243),
                Text = "좋음"
            });

            gauge.Scales.Add(new Scale()
            {
                Start = lo,
                End = na,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(10, 169, 83),
                Text = "보통"
            });

            gauge.Scales.Add(new Scale()
            {
                Start = na,
                End = hi,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(243, 105, 25),
                Text = "나쁨"
            });

            // The last band always ends at the gauge Maximum, 200 here, so any reading above the
            // bad limit falls in it up to the end of the scale.
            gauge.Scales.Add(new Scale()
            {
                Start = hi,
                End = gauge.Maximum,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(243, 69, 69),
                Text = "매우나쁨"
            });
        }

        /// <summary>
        /// 초미세먼지 농도 게이지 속성을 설정합니다.
        /// </summary>
        /// <param name="gauge">게이지</param>
        private void SetParticulateMatterTwoPointFiveGauge(ref AdvancedLinearGauge gauge, AirQualityThreshold threshold)
        {
            // Same four-band layout as PM10, on a 0 to 100 scale, driven by the ultrafine dust
            // limits.
            gauge.Title = "초미세먼지(PM2.5)";
            gauge.Unit = "㎍/㎥";
            gauge.Format = "N0";
            gauge.Minimum = 0;
            gauge.Maximum = 100;

            int lo;
            int na;
            int hi;
            if (threshold != null)
            {
                lo = threshold.UltraFineDustGoodLimit.GetValueOrDefault();
                na = threshold.UltraFineDustNormalLimit.GetValueOrDefault();
                hi = threshold.UltraFineDustBadLimit.GetValueOrDefault();
            }
            else
            {
                lo = Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustGoodLimit;
                na = Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustNormalLimit;
                hi = Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustBadLimit;
            }

            gauge.Scales.Add(new Scale()
            {
                Start = 0,
                End = lo,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(28, 139, 243),
                Text = "좋음"
            });

            gauge.Scales.Add(new Scale()
            {
                Start = lo,
                End = na,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(10, 169, 83),
                Text = "보통"
            });

            gauge.Scales.Add(new Scale()
            {
                Start = na,
                End = hi,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(243, 105, 25),
                Text = "나쁨"
            });

            // The end comes from Maximum, which is 100 here, so changing Maximum above also moves
            // this band's end.
            gauge.Scales.Add(new Scale()
            {
                Start = hi,
                End = gauge.Maximum,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(243, 69, 69),
                Text = "매우나쁨"
            });
        }

        /// <summary>
        /// 극초미세먼지 농도 게이지 속성을 설정합니다.
        /// </summary>
        /// <param name="gauge">게이지</param>
        private void SetParticulateMatterOneGauge(ref AdvancedLinearGauge gauge, AirQualityThreshold threshold)
        {
            // Same four-band layout and 0 to 100 scale as the PM2.5 gauge, reading the same
            // ultrafine dust limit fields.
            gauge.Title = "극초미세먼지(PM1)";
            gauge.Unit = "㎍/㎥";
            gauge.Format = "N0";
            gauge.Minimum = 0;
            gauge.Maximum = 100;

            int lo;
            int na;
            int hi;
            if (threshold != null)
            {
                lo = threshold.UltraFineDustGoodLimit.GetValueOrDefault();
                na = threshold.UltraFineDustNormalLimit.GetValueOrDefault();
                hi = threshold.UltraFineDustBadLimit.GetValueOrDefault();
            }
            else
            {
                lo = Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustGoodLimit;
                na = Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustNormalLimit;
                hi = Program.SettingsManager.Settings.ThresholdStandard.UltraFineDustBadLimit;
            }

            gauge.Scales.Add(new Scale()
            {
                Start = 0,
                End = lo,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(28, 139, 243),
                Text = "좋음"
            });

            gauge.Scales.Add(new Scale()
            {
                Start = lo,
                End = na,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(10, 169, 83),
                Text = "보통"
            });

            gauge.Scales.Add(new Scale()
            {
                Start = na,
                End = hi,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(243, 105, 25),
                Text = "나쁨"
            });

            gauge.Scales.Add(new Scale()
            {
                Start = hi,
                End = gauge.Maximum,
                ForeColor = Color.White,
                BackColor = Color.FromArgb(243, 69, 69),
                Text = "매우나쁨"
            });
        }

        /// <summary>
        /// 포름알데히드 게이지 속성을 설정합니다.
        /// </summary>
        /// <param name="gauge">게이지</param>
        private void SetFormaldehydeGauge(ref AdvancedLinearGauge gauge, AirQualityThreshold threshold)
        {
            // One band from 0 to the HCHO upper limit on a 0 to 120 scale, with GaugeBackColor set
            // as on the gas gauges.
            gauge.Title = "포름알데히드";
            gauge.Unit = "㎍/㎥";
            gauge.Format = "N0";
            gauge.Minimum = 0;
            gauge.Maximum = 120;
            gauge.GaugeBackColor = Color.FromArgb(217, 63, 114);

            int hi;
            if (threshold != null)
            {
                hi = threshold.HchoUpperLimit.GetValueOrDefault();
            }
            else
            {
                hi = Program.SettingsManager.Settings.ThresholdStandard.HchoUpperLimit;
            }

            // When the yearly HCHO limit is missing, End is 0 and the band has no width.
            gauge.Scales.Add(new Scale()
            {
                Start = 0,
                End = hi,
                BackColor = Color.FromArgb(53, 192, 156)
            });
        }

        /// <summary>
        /// 총휘발성유기화합물 게이지 속성을 설정합니다.
        /// </summary>
        /// <param name="gauge">게이지</param>
        private void SetTotalVolatileOrganicCompoundsGauge(ref AdvancedLinearGauge gauge, AirQualityThreshold threshold)
        {
            // Same single-band form on a 0 to 600 scale, using the TVOC upper limit.
            gauge.Title = "총휘발성유기화합물";
            gauge.Unit = "㎍/㎥";
            gauge.Format = "N0";
            gauge.Minimum = 0;
            gauge.Maximum = 600;
            gauge.GaugeBackColor = Color.FromArgb(217, 63, 114);

            int hi;
            if (threshold != null)
            {
                hi = threshold.TvocUpperLimit.GetValueOrDefault();
            }
            else
            {
                hi = Program.SettingsManager.Settings.ThresholdStandard.TvocUpperLimit;
            }

            gauge.Scales.Add(new Scale()
            {
                Start = 0,
                End = hi,
                BackColor = Color.FromArgb(53, 192, 156)
            });
        }
        #endregion

        #region 메소드 - 표시 갱신(Update)
        /// <summary>
        /// 표시 갱신을 시작합니다.
        /// </summary>
        private void Start()
        {
            // A new source is created on every call. StopAsync disposes it and nulls the field, so
            // Start followed by Stop leaves no live token.
            _UpdateCancelToken = new CancellationTokenSource();

            try
            {
                var token = _UpdateCancelToken.Token;
                // Task.Run with an async delegate returns a proxy for the task UpdateAsync
                // returns, so _UpdateTask completes only when the loop exits. Passing the token
                // also cancels the task if cancellation comes before the delegate starts.
                _UpdateTask = Task.Run(() =>
                {
                    return UpdateAsync(token);

                }, token);
            }
            catch (Exception ex)
            {
                // Only exceptions thrown while scheduling are reported here; failures inside the
                // loop end up in _UpdateTask.
                Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Error, ex.Message);
            }
        }

        /// <summary>
        /// 표시 갱신을 중지합니다.
        /// </summary>
        private void Stop()
        {
            // StopAsync is not awaited, so Stop returns at its first await, and the finally block
            // runs once the loop task finishes.
            StopAsync();
        }

        /// <summary>
        /// 표시 갱신을 비동기로 중지합니다.
        /// </summary>
        private async Task StopAsync()
        {
            if (_UpdateCancelToken != null)
            {
                // Locals keep the source and task being stopped, so the await and Dispose act on
                // them even after the fields are reset.
                var tokenSource = _UpdateCancelToken;
                var updateTask = _UpdateTask;

                try
                {
                    // Cancelling wakes the loop's Task.Delay, which throws. Awaiting the task then
                    // surfaces that as an OperationCanceledException, which is caught and ignored
                    // below.
                    tokenSource.Cancel();

                    if (updateTask != null)
                        await updateTask;
                }
                catch (OperationCanceledException)
                {

                }
                catch (Exception ex)
                {
                    Program.AlarmManager.Report(this, AlarmSource.Application, AlarmLevel.Error, ex.Message);
                }
                finally
                {
                    // Runs whether the loop stopped cleanly, was cancelled or failed. It leaves
                    // both fields null, so a later Stop does nothing.
                    tokenSource.Dispose();
                    _UpdateCancelToken = null;

                    if (_UpdateTask != null)
                    {
                        _UpdateTask.Dispose();
                        _UpdateTask = null;
                    }
                }
            }
        }

        /// <summary>
        /// 표시 갱신을 비동기로 수행합니다.
        /// </summary>
        /// <param name="token">취소 토큰</param>
        private async Task UpdateAsync(CancellationToken token)
        {
            // The loop ends either here, when cancellation is seen between ticks, or through the
            // OperationCanceledException that Task.Delay throws if cancelled while waiting.
            while (!token.IsCancellationRequested)
            {
                // 대기환경측정기
                var meter = ZeroEnergy.Core.GetAirQualityMeter(_AirQualityMeterId, true);

                // A meter that cannot be found is retried every two seconds without touching the
                // gauges, which keep their last values.
                if (meter == null)
                {
                    await Task.Delay(2000, token);
                    continue;
                }

                // Off the UI thread and with a created handle, InvokeRequired is true. BeginInvoke
                // then queues the update without waiting, and the closure keeps this tick's meter.
                // If InvokeRequired is false, this tick updates nothing.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        for (int i = 0; i < this.GaugeStack.Controls.Count; i++)
                        {
                            var gauge = this.GaugeStack.Controls[i] as AdvancedLinearGauge;
                            // Unboxes the PresentValueType the constructor stored in Tag, so every
                            // control in GaugeStack is expected to be a gauge tagged this way.
                            var sensor = (PresentValueType)gauge.Tag;

                            switch (sensor)
                            {
                                case PresentValueType.Temperature:
                                    // A null reading shows as 0, so a meter reporting no
                                    // temperature puts the pointer at 0 on the -10 to 45 scale.
                                    gauge.Value = meter.Temperature.GetValueOrDefault();
                                    break;

                                case PresentValueType.RelativeHumidity:
                                    gauge.Value = meter.RelativeHumidity.GetValueOrDefault();
                                    break;

                                case PresentValueType.CarbonDioxide:
                                    gauge.Value = meter.CarbonDioxide.GetValueOrDefault();
                                    break;

                                case PresentValueType.CarbonMonoxide:
                                    gauge.Value = meter.CarbonMonoxide.GetValueOrDefault();
                                    break;

                                case PresentValueType.ParticulateMatterTen:
                                    gauge.Value = meter.ParticulateMatterTen.GetValueOrDefault();
                                    break;

                                case PresentValueType.ParticulateMatterTwoPointFive:
                                    gauge.Value = meter.ParticulateMatterTwoPointFive.GetValueOrDefault();
                                    break;

                                case PresentValueType.ParticulateMatterOne:
                                    gauge.Value = meter.ParticulateMatterOne.GetValueOrDefault();
                                    break;

                                case PresentValueType.Formaldehyde:
                                    gauge.Value = meter.Formaldehyde.GetValueOrDefault();
                                    break;

                                case PresentValueType.TotalVolatileOrganicCompounds:
                                    gauge.Value = meter.TotalVolatileOrganicCompounds.GetValueOrDefault();
                                    break;
                            }
                        }
                    }));
                }

                // Two-second pause between reads. If cancelled during the wait, Task.Delay throws
                // and the method ends.
                await Task.Delay(2000, token);
            }
        }
        #endregion
    }
}
