/*
 * Builds a read-only help dialog with four tabs, and each tab is a RichTextBox filled once in the
 * constructor. Only the first tab reads the view model, and it gets each energy source's model
 * name, sample count, forecast, accuracy and explanation through AppendCurrentResult, which uses
 * Display to show blank names as a dash. The other three tabs are fixed strings from static
 * methods. The close button carries DialogResult.OK, so a ShowDialog call returns OK whether the
 * user clicks it, presses Enter or presses Escape.
 */
namespace MelroLix
{
    using System;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using MelroLix.ViewModels;

    internal sealed class EnergyPredictionModelForm : Form
    {
        /// <summary>
        /// May be null, in which case BuildCurrentResultText returns a guidance message and reads
        /// no property.
        /// </summary>
        private readonly ConsumptionAnalysisByEnergyViewModel _viewModel;
        private readonly TabControl _tabs;

        public EnergyPredictionModelForm(ConsumptionAnalysisByEnergyViewModel viewModel)
        {
            _viewModel = viewModel;
            Text = "에너지소비량 예측모델";
            StartPosition = FormStartPosition.CenterParent;
            MinimumSize = new Size(780, 580);
            Size = new Size(900, 680);
            ShowIcon = false;
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Font = new Font("맑은 고딕", 9F);

            // TabControl.Padding is a Point that widens the tab headers, not a margin around the
            // page content.
            _tabs = new TabControl
            {
                Dock = DockStyle.Fill,
                Padding = new Point(18, 6)
            };
            // Tabs appear in the order they are added, so the current-result tab is first and is
            // the one selected when the dialog opens.
            _tabs.TabPages.Add(CreatePage("현재 조회 결과", BuildCurrentResultText()));
            _tabs.TabPages.Add(CreatePage("예측모델 개요", BuildOverviewText()));
            _tabs.TabPages.Add(CreatePage("예측식", BuildFormulaText()));
            _tabs.TabPages.Add(CreatePage("데이터 활용", BuildDataUsageText()));

            Button closeButton = new Button
            {
                Text = "닫기",
                DialogResult = DialogResult.OK,
                Size = new Size(90, 30),
                Anchor = AnchorStyles.Top | AnchorStyles.Right
            };

            // RightToLeft flow places the single close button at the right edge of the bottom
            // strip.
            FlowLayoutPanel buttons = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                Height = 52,
                FlowDirection = FlowDirection.RightToLeft,
                Padding = new Padding(12, 10, 12, 10)
            };
            buttons.Controls.Add(closeButton);

            Panel contentPanel = new Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(12, 12, 12, 0)
            };
            contentPanel.Controls.Add(_tabs);

            // WinForms docks the last-added control first, so the bottom strip claims its 52
            // pixels before the Fill panel takes the rest. Swapping these two Add calls would let
            // the content panel cover the button strip.
            Controls.Add(contentPanel);
            Controls.Add(buttons);
            // Using the same button for both properties makes Enter and Escape close the dialog
            // with the same OK result.
            AcceptButton = closeButton;
            CancelButton = closeButton;
        }

        /// <summary>
        /// Wraps the text in a borderless, read-only, word-wrapped RichTextBox that fills a white
        /// page. DetectUrls is off, so no text is turned into links.
        /// </summary>
        private static TabPage CreatePage(string title, string text)
        {
            RichTextBox textBox = new RichTextBox
            {
                BackColor = Color.White,
                BorderStyle = BorderStyle.None,
                Dock = DockStyle.Fill,
                Font = new Font("맑은 고딕", 10F),
                ReadOnly = true,
                Text = text,
                WordWrap = true,
                DetectUrls = false,
                Margin = new Padding(0)
            };

            TabPage page = new TabPage(title)
            {
                BackColor = Color.White,
                Padding = new Padding(18)
            };
            page.Controls.Add(textBox);
            return page;
        }

        private string BuildCurrentResultText()
        {
            if (_viewModel == null)
            {
                return
                    "현재 조회된 예측 결과가 없습니다.\r\n\r\n" +
                    "에너지원별 소비량 분석 화면에서 건물과 조회 기간을 선택하고 조회하면 각 에너지원에 적용된 모델과 학습 표본 수를 이 화면에서 확인할 수 있습니다.";
            }

            StringBuilder text = new StringBuilder();
            text.AppendLine("현재 조회 조건에 적용된 예측모델");
            text.AppendLine();
            // Power, gas and district heating/cooling are always written in this order, each with
            // its own unit. The accuracy note after them covers all three.
            AppendCurrentResult(text, "전력", _viewModel.PowerPredictionModel, _viewModel.PowerPredictionSampleCount, _viewModel.ExpectedPower, "kWh", _viewModel.PowerPerExpectRate, _viewModel.PowerPredictionExplanation);
            AppendCurrentResult(text, "가스", _viewModel.GasPredictionModel, _viewModel.GasPredictionSampleCount, _viewModel.ExpectedGas, "㎥", _viewModel.GasPerExpectRate, _viewModel.GasPredictionExplanation);
            AppendCurrentResult(text, "지역냉난방", _viewModel.DistrictHeatingAndCoolingPredictionModel, _viewModel.DistrictHeatingAndCoolingPredictionSampleCount, _viewModel.ExpectedDistrictHeatingAndCooling, "kcal", _viewModel.DistrictHeatingAndCoolingPerExpectRate, _viewModel.DistrictHeatingAndCoolingPredictionExplanation);
            text.AppendLine("정확도는 조회 대상 기간이 완료되어 실제 소비량이 확정된 경우에만 계산됩니다.");
            return text.ToString();
        }

        /// <summary>
        /// A null forecast or accuracy prints "-". Numbers use the current culture: under en-US,
        /// 1234.5 with kWh prints "1,234.500 kWh", and an accuracy of 87.24 prints "87.2%".
        /// </summary>
        private static void AppendCurrentResult(StringBuilder text, string energyName, string modelName, int sampleCount, double? predictedValue, string unit, double? accuracy, string explanation)
        {
            text.AppendLine("[" + energyName + "]");
            text.AppendLine("적용 모델: " + Display(modelName));
            text.AppendLine("학습 표본 수: " + sampleCount);
            text.AppendLine("예측 소비량: " + (predictedValue.HasValue ? predictedValue.Value.ToString("N3") + " " + unit : "-"));
            text.AppendLine("예측 정확도: " + (accuracy.HasValue ? accuracy.Value.ToString("N1") + "%" : "-"));
            text.AppendLine();

            // The explanation and its 72-dash separator are written only when the explanation has
            // visible text. TrimEnd drops trailing line breaks so the spacing stays even.
            if (!string.IsNullOrWhiteSpace(explanation))
            {
                text.AppendLine(explanation.TrimEnd());
                text.AppendLine();
                text.AppendLine(new string('-', 72));
                text.AppendLine();
            }
        }

        /// <summary>
        /// Null, empty or whitespace-only values all show as "-".
        /// </summary>
        private static string Display(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? "-" : value;
        }

        /// <summary>
        /// Fixed text that is independent of the view model, so any figure it states, such as the
        /// model version, changes only when this string is edited.
        /// </summary>
        private static string BuildOverviewText()
        {
            return
                "1. 적용 기능\r\n\r\n" +
                "전력, 가스, 지역냉난방의 일별·월별·년별 소비량을 대상으로 통계적 예측값을 산출합니다. 현재 적용된 예측모델 버전은 1.1입니다.\r\n\r\n" +
                "2. 기본 학습 데이터\r\n\r\n" +
                "조회 대상과 동일한 기간의 과거 1~3년 유효 소비량을 우선 사용합니다. 유효값은 값이 존재하고 숫자로 표현할 수 있으며 0 이상인 데이터입니다.\r\n\r\n" +
                "3. 과거 데이터 부족 시 처리\r\n\r\n" +
                "일별 조회는 최근 8주간의 동일 요일 데이터를, 월별 조회는 최근 6개월 데이터를 대체 학습 데이터로 사용합니다. 유효한 과거 값이 1개뿐이면 그 값을 기준값으로 사용하며, 유효한 값이 전혀 없으면 임의의 예측값을 만들지 않고 예측 불가로 표시합니다.\r\n\r\n" +
                "4. 결과 보정\r\n\r\n" +
                "회귀식의 계산 결과가 음수이면 에너지소비량의 특성에 맞게 0으로 보정합니다.";
        }

        /// <summary>
        /// Tracing the displayed formula with y = 10, 12, 14 at x = 0, 1, 2: the means are 1 and
        /// 12, b = (2 + 0 + 2) / 2 = 2, a = 12 − 2 × 1 = 10, and the forecast at n = 3 is max(0, 10
        /// + 6) = 16.
        /// </summary>
        private static string BuildFormulaText()
        {
            return
                "1. 선형회귀 예측식 (유효 표본 2개 이상)\r\n\r\n" +
                "예측식: y = a + bx\r\n\r\n" +
                "b = Σ((xi - x평균)(yi - y평균)) / Σ((xi - x평균)²)\r\n" +
                "a = y평균 - b × x평균\r\n" +
                "다음 기간 예측값 = max(0, a + b × n)\r\n\r\n" +
                "여기서 x는 과거 데이터의 시간 순서, y는 각 기간의 실제 에너지소비량, n은 학습에 사용된 유효 표본 수입니다.\r\n\r\n" +
                "2. 단일 이력 기준식 (유효 표본 1개)\r\n\r\n" +
                "예측값 = 유효한 과거 소비량 1개\r\n\r\n" +
                "3. 절감량과 정확도\r\n\r\n" +
                "절감량 = 예측 소비량 - 실제 소비량\r\n" +
                "정확도(%) = max(0, 100 - |실제값 - 예측값| / |예측값| × 100)\r\n\r\n" +
                "예측값과 실제값이 모두 0이면 정확도는 100%이며, 예측값이 0인데 실제값이 0이 아니면 정확도는 산출하지 않습니다.";
        }

        /// <summary>
        /// Fixed text that names the EnergyPredictionResult table and the stored fields as literal
        /// strings.
        /// </summary>
        private static string BuildDataUsageText()
        {
            return
                "1. 예측 생성 및 보관\r\n\r\n" +
                "조회 시 대상 건물, 에너지원, 조회 단위와 기간을 기준으로 예측값을 생성합니다. 예측 결과에는 모델명, 모델 버전, 학습 표본 수, 학습 시작일과 종료일이 함께 저장됩니다.\r\n\r\n" +
                "2. 누적 데이터의 활용\r\n\r\n" +
                "운영 중 새로 누적된 실제 소비량은 이후 기간을 예측할 때 과거 학습 후보 데이터로 사용됩니다. 동일 기간의 과거 데이터가 충분해지면 최근 1~3년의 동일 기간 데이터를 우선 적용하고, 부족한 동안에는 최근 동일 요일 또는 최근 월 데이터를 보완적으로 사용합니다.\r\n\r\n" +
                "3. 운영성과 확인\r\n\r\n" +
                "조회 대상 기간이 완료되어 실제 소비량이 확정되면 기존 예측값과 실제값을 비교하여 예측 정확도와 절감량을 계산합니다. 진행 중인 기간은 실제값이 계속 변하므로 정확도와 절감량을 확정하지 않습니다.\r\n\r\n" +
                "4. 재현성과 모델 변경 관리\r\n\r\n" +
                "같은 대상 기간의 예측값은 최초 생성 결과를 유지하여 운영성과를 일관되게 비교합니다. 예측모델 버전이 변경된 경우에는 새 모델 기준으로 다시 계산하며, 결과는 EnergyPredictionResult 테이블에 기록됩니다.";
        }
    }
}
