/*
 * Builds the dashboard content from the form's `_snapshots` list, with one entry per sensor.
 * `Overview` fills `_content` with a header that shows the overall rating and the counts per
 * level. Below it, a split body holds up to fifteen room cards and the `Insights` panel. Each room
 * card, and every control inside it, opens `ShowSensorTrend`, which loads today's records for that
 * meter into an owned, non-modal window. `ReceiveStatus` and `BuildHourlyCounts` turn raw records
 * into per-sensor receive cards with 24 hourly buckets. `TrendMetricSelector` keeps exactly one
 * metric in `_trendMetrics` and rebuilds the view through `Render`.
 */
using MelroLix.ZeroEnergy;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace MelroLix
{
 public sealed partial class AirQualityDashboardForm:Form
 {
  /// <summary>
  /// Stacks a fixed 30-pixel title row over a wrapping row of metric buttons; the current choice in
  /// `_trendMetrics` is drawn in the accent colour.
  /// </summary>
  Control TrendMetricSelector()
  {
   var root=new TableLayoutPanel{Dock=DockStyle.Fill,BackColor=InsightCanvas,Padding=new Padding(0,2,0,2),Margin=new Padding(0),ColumnCount=1,RowCount=2};
   root.RowStyles.Add(new RowStyle(SizeType.Absolute,30));root.RowStyles.Add(new RowStyle(SizeType.Percent,100));
   root.Controls.Add(new Label{AutoSize=true,Text="최근 24시간 추이  (전체 센서 평균)",ForeColor=Primary,Font=new Font("맑은 고딕",11,FontStyle.Bold),Margin=new Padding(0,5,0,0)},0,0);
   var panel=new FlowLayoutPanel{Dock=DockStyle.Fill,WrapContents=true,AutoScroll=false,FlowDirection=FlowDirection.LeftToRight,BackColor=InsightCanvas,Padding=new Padding(0),Margin=new Padding(0)};
   foreach(var metric in new[]{"온도","습도","CO₂","CO","PM10","PM2.5","PM1.0","HCHO","TVOC"})
   {
    bool active=_trendMetrics.Contains(metric);
    var button=new Button{AutoSize=true,Height=29,Text=metric,BackColor=active?Accent:Surface,ForeColor=active?Color.White:Secondary,FlatStyle=FlatStyle.Flat,Font=new Font("맑은 고딕",8.5f,active?FontStyle.Bold:FontStyle.Regular),Margin=new Padding(2,3,2,2),Tag=metric};
    button.FlatAppearance.BorderColor=active?Accent:Border;
    // The metric text is taken from `Tag`, and clearing before adding leaves a single selection.
    // `BeginInvoke` queues `Render`, so the rebuild runs only after this click handler has
    // returned.
    button.Click+=delegate(object sender,EventArgs e){string value=((Button)sender).Tag.ToString();_trendMetrics.Clear();_trendMetrics.Add(value);BeginInvoke((MethodInvoker)Render);};
    panel.Controls.Add(button);
   }
   root.Controls.Add(panel,0,1);
   return root;
  }
  /// <summary>
  /// The title and the count go on two centred lines, with the bullet drawn in the level colour.
  /// </summary>
  static Control StatusSummary(string title,int count,Color color){return new Label{Dock=DockStyle.Fill,TextAlign=ContentAlignment.MiddleCenter,ForeColor=color,Font=new Font("맑은 고딕",10,FontStyle.Bold),Text="● "+title+"\r\n"+count};}
  /// <summary>
  /// Chooses the reading to show beside an alert from the prefix of `Reason`, tested in this order.
  /// Because "CO₂" is tested as a whole, a reason starting "CO" alone does not match it. An offline
  /// sensor with no matching prefix shows a communication label. Anything else falls back to
  /// temperature and humidity, which need both values. A missing value shows "-".
  /// </summary>
  static void GetAlertDisplay(AirSnapshot item,out string name,out string value)
  {
   if(item.Reason.StartsWith("PM2.5")){name="PM2.5";value=item.PM25.HasValue?item.PM25.Value.ToString("N0")+" ㎍/㎥":"-";return;}
   if(item.Reason.StartsWith("PM10")){name="PM10";value=item.PM10.HasValue?item.PM10.Value.ToString("N0")+" ㎍/㎥":"-";return;}
   if(item.Reason.StartsWith("CO₂")){name="CO₂";value=item.CarbonDioxide.HasValue?item.CarbonDioxide.Value.ToString("N0")+" ppm":"-";return;}
   if(item.Reason.StartsWith("TVOC")){name="TVOC";value=item.Tvoc.HasValue?item.Tvoc.Value.ToString("N0"):"-";return;}
   if(item.Level==AirLevel.Offline){name="통신";value="-";return;}
   name="온·습도";value=item.Temperature.HasValue&&item.Humidity.HasValue?item.Temperature.Value.ToString("N1")+"℃ / "+item.Humidity.Value.ToString("N1")+"%":"-";
  }
  /// <summary>
  /// Cards follow the order of `_snapshots`, not the order of the records. A sensor with no records
  /// gets an empty list, so its card shows a count of 0 and 24 zero buckets.
  /// </summary>
  Control ReceiveStatus(List<AirQualityRecord> records)
  {
   var panel=new FlowLayoutPanel{Dock=DockStyle.Fill,AutoScroll=true,WrapContents=false,BackColor=Surface,Padding=new Padding(0,2,0,0),Margin=new Padding(0)};
   var counts=records.GroupBy(x=>x.AirQualityMeterId).ToDictionary(x=>x.Key,x=>x.OrderBy(y=>y.RecordTime).ToList());
   foreach(var item in _snapshots)
   {
    List<AirQualityRecord> rows;if(!counts.TryGetValue(item.Meter.AirQualityMeterId,out rows))rows=new List<AirQualityRecord>();
    panel.Controls.Add(new AirReceiveCard{Width=92,Height=126,SensorName=item.Location,Count=rows.Count,IsOffline=item.Level==AirLevel.Offline,HourlyCounts=BuildHourlyCounts(rows),Margin=new Padding(0,0,4,0)});
   }
   return panel;
  }
  /// <summary>
  /// Makes 24 buckets that end at the start of the current hour. For example, at 14:35 `end` is
  /// 14:00 today and `start` is 15:00 yesterday. Each record is truncated to its hour, and only
  /// hours inside that window are read. An empty hour stays 0, because `TryGetValue` leaves `value`
  /// at its default.
  /// </summary>
  static List<int> BuildHourlyCounts(List<AirQualityRecord> records)
  {
   var now=DateTime.Now;var end=new DateTime(now.Year,now.Month,now.Day,now.Hour,0,0);var start=end.AddHours(-23);
   var grouped=records.GroupBy(x=>new DateTime(x.RecordTime.Year,x.RecordTime.Month,x.RecordTime.Day,x.RecordTime.Hour,0,0)).ToDictionary(x=>x.Key,x=>x.Count());
   var result=new List<int>();for(int i=0;i<24;i++){int value;grouped.TryGetValue(start.AddHours(i),out value);result.Add(value);}return result;
  }
  void Overview()
  {
   // The overall level is Bad if any sensor is bad, otherwise Caution if any needs caution. It is
   // Offline only when there is at least one sensor and every sensor is offline. An empty list, or
   // a mix of normal and offline sensors, counts as Normal.
   int good=_snapshots.Count(x=>x.Level==AirLevel.Normal),caution=_snapshots.Count(x=>x.Level==AirLevel.Caution),bad=_snapshots.Count(x=>x.Level==AirLevel.Bad),offline=_snapshots.Count(x=>x.Level==AirLevel.Offline);
   AirLevel level=bad>0?AirLevel.Bad:caution>0?AirLevel.Caution:(_snapshots.Count>0&&offline==_snapshots.Count?AirLevel.Offline:AirLevel.Normal);
   var header=new Panel{Dock=DockStyle.Top,Height=145,BackColor=Surface,Padding=new Padding(30,20,30,20)};
   header.Paint+=DrawBorder;
   var title=new Label{AutoSize=true,Location=new Point(34,27),Font=new Font("맑은 고딕",23,FontStyle.Bold),ForeColor=ColorFor(level),Text=level==AirLevel.Bad?"공기질 관리가 필요한 공간이 있습니다":level==AirLevel.Caution?"일부 공간의 환기가 필요합니다":level==AirLevel.Normal?"현재 실내 공기질은 쾌적합니다":"센서 수신 상태를 확인해 주세요"};
   var detail=new Label{AutoSize=true,Location=new Point(38,84),ForeColor=Secondary,Font=new Font("맑은 고딕",12),Text=string.Format("{0}개 센서 중  {1}개 정상  ·  {2}개 주의  ·  {3}개 나쁨  ·  {4}개 미수신",_snapshots.Count,good,caution,bad,offline)};
   // Normal sensors count fully, caution sensors count 0.6, and bad or offline sensors count
   // nothing. For example, 10 sensors with 6 normal and 2 caution give round(100 × 7.2 / 10) = 72.
   // No sensors gives 0.
   int score=_snapshots.Count==0?0:Math.Max(0,(int)Math.Round(100.0*(good+caution*0.6)/_snapshots.Count));
   var result=new Label{Dock=DockStyle.Right,Width=230,TextAlign=ContentAlignment.MiddleCenter,ForeColor=ColorFor(level),Font=new Font("맑은 고딕",13,FontStyle.Bold),Text=string.Format("종합 공기질\r\n{0}\r\n{1}",score,LevelText(level))};
   header.Controls.AddRange(new Control[]{result,detail,title});
   var body=new SplitContainer{Dock=DockStyle.Fill,IsSplitterFixed=true,SplitterWidth=18,BackColor=Canvas};
   // The body gets an explicit size before it is docked, at least 900 × 420. This lets the card
   // width below be worked out from a realistic splitter position.
   body.Size=new Size(Math.Max(900,_content.ClientSize.Width-_content.Padding.Horizontal),Math.Max(420,_content.ClientSize.Height-header.Height-_content.Padding.Vertical));
   // The list side gets two thirds of the width, but leaves at least 360 pixels for insights and
   // never drops under 500. At 1200 pixels: min(800, 840) = 800. At 900 pixels: min(600, 540) =
   // 540. Widths under 800 leave the splitter where it is.
   body.SizeChanged+=delegate{if(body.ClientSize.Width<800)return;int idealList=body.ClientSize.Width*2/3,minimumInsight=body.ClientSize.Width-360;body.SplitterDistance=Math.Max(500,Math.Min(idealList,minimumInsight));};
   body.Panel1.Padding=new Padding(0,18,0,0);body.Panel2.Padding=new Padding(0,18,0,0);
   var grid=new FlowLayoutPanel{Dock=DockStyle.Fill,AutoScroll=true,BackColor=Canvas};
   // Fits three cards across the list side, after 48 pixels for margins, with a floor of 275. Only
   // the first 15 snapshots get a card.
   int width=Math.Max(275,(body.SplitterDistance-48)/3);
   foreach(var x in _snapshots.Take(15))grid.Controls.Add(RoomCard(x,width));
   body.Panel1.Controls.Add(grid);
   body.Panel2.Controls.Add(Insights());
   // The fill body is added before the top header, so the header docks first and the body takes
   // the remaining space.
   _content.Controls.Add(body);_content.Controls.Add(header);
  }
  /// <summary>
  /// A positive `number` shows the badge and moves the name from 14 to 54 pixels.
  /// </summary>
  Control RoomCard(AirSnapshot x,int width,int number=0,int height=268)
  {
   var card=new RoundedPanel{Size=new Size(width,height),Margin=new Padding(0,0,14,14),BackColor=Surface,Padding=new Padding(14,12,14,12),CornerRadius=8,BorderColor=Border};
   int headerLeft=number>0?54:14;
   int statusLeft=width-96;
   var name=new Label{Left=headerLeft,Top=8,Size=new Size(50,34),TextAlign=ContentAlignment.MiddleLeft,Text=x.Location,Font=new Font("맑은 고딕",13,FontStyle.Bold),AutoEllipsis=true};
   var received=new Label{Top=8,Size=new Size(96,34),TextAlign=ContentAlignment.MiddleLeft,ForeColor=Secondary,Text=x.LastRecordTime.HasValue?ElapsedText(x.LastRecordTime)+" 수신":"수신 이력 없음"};
   var numberBadge=new Panel{Visible=number>0,Location=new Point(14,8),Size=new Size(34,34),BackColor=Surface};numberBadge.Controls.Add(new Label{Dock=DockStyle.Fill,TextAlign=ContentAlignment.MiddleCenter,Text=number.ToString(),BackColor=Color.Transparent,ForeColor=Accent,Font=new Font("Segoe UI",14,FontStyle.Bold)});
   var status=new Panel{Top=8,Left=statusLeft,Size=new Size(78,34),BackColor=ColorFor(x.Level),Visible=x.Level!=AirLevel.Offline,Anchor=AnchorStyles.Top|AnchorStyles.Right};
   status.Controls.Add(new Label{Dock=DockStyle.Fill,TextAlign=ContentAlignment.MiddleCenter,ForeColor=Color.White,BackColor=Color.Transparent,Font=new Font("맑은 고딕",10,FontStyle.Bold),Text=LevelText(x.Level)});
   var metrics=new TableLayoutPanel{Left=14,Top=68,Size=new Size(width-28,Math.Max(144,height-80)),ColumnCount=2,RowCount=2,Anchor=AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right};metrics.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,50));metrics.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,50));metrics.RowStyles.Add(new RowStyle(SizeType.Percent,50));metrics.RowStyles.Add(new RowStyle(SizeType.Percent,50));
   // An offline sensor shows empty values, even if the snapshot still holds older readings.
   double?temperature=x.Level==AirLevel.Offline?null:x.Temperature,humidity=x.Level==AirLevel.Offline?null:x.Humidity,co2=x.Level==AirLevel.Offline?null:x.CarbonDioxide,pm=x.Level==AirLevel.Offline?null:x.PM25;
   metrics.Controls.Add(ValueBlock("온도",temperature,"℃",ValueColor(x,PresentValueType.Temperature),"♨"),0,0);metrics.Controls.Add(ValueBlock("습도",humidity,"%",ValueColor(x,PresentValueType.RelativeHumidity),"♢"),1,0);metrics.Controls.Add(ValueBlock("CO₂",co2,"ppm",ValueColor(x,PresentValueType.CarbonDioxide),"CO₂"),0,1);metrics.Controls.Add(ValueBlock("PM2.5",pm,"㎍/㎥",ValueColor(x,PresentValueType.ParticulateMatterTwoPointFive),"⁙"),1,1);
   card.Controls.AddRange(new Control[]{metrics,received,status,name,numberBadge});
   // Pins the status badge 96 pixels from the right edge. The name's width is set to its measured
   // text, limited by the room left for the 96-pixel receive label and the badge, with a floor of
   // 50. For example, a 300-pixel card gives 204 − 96 − 14 − 14 = 80, so a 120-pixel name gets 80
   // and an ellipsis.
   Action alignHeader=delegate
   {
    status.Left=card.ClientSize.Width-96;
    int idealNameWidth=TextRenderer.MeasureText(name.Text,name.Font,new Size(int.MaxValue,34),TextFormatFlags.NoPrefix|TextFormatFlags.SingleLine|TextFormatFlags.NoPadding).Width+4;
    int availableNameWidth=status.Left-96-headerLeft-14;
    name.Width=Math.Max(50,Math.Min(idealNameWidth,availableNameWidth));
    received.Left=name.Right+8;
   };
   alignHeader();
   // The status panel is anchored to the right, so the header is laid out again whenever the card
   // is resized.
   card.SizeChanged+=delegate{alignHeader();};
   BindCardClick(card,delegate{ShowSensorTrend(x);});
   return card;
  }
  /// <summary>
  /// Recurses through child controls, because each child receives its own clicks. It covers only
  /// the children present at call time, which is why `RoomCard` calls it after adding everything.
  /// </summary>
  static void BindCardClick(Control control,Action action)
  {
   control.Cursor=Cursors.Hand;
   control.Click+=delegate{action();};
   foreach(Control child in control.Controls)BindCardClick(child,action);
  }
  void ShowSensorTrend(AirSnapshot snapshot)
  {
   // The window runs from midnight today up to now.
   var end=DateTime.Now;var start=DateTime.Today;List<AirQualityRecord> rows;
   // If loading fails, the error is reported and no window opens.
   try{rows=MelroLix.ZeroEnergy.Core.GetAirQualityRecords(BuildingId,start,end).Where(x=>x.AirQualityMeterId==snapshot.Meter.AirQualityMeterId).OrderBy(x=>x.RecordTime).ToList();}catch(Exception ex){Report(ex);return;}
   var form=new Form{Text=snapshot.Location+" - 공기질 상세 추이",StartPosition=FormStartPosition.CenterParent,Size=new Size(1120,700),MinimumSize=new Size(760,500),BackColor=Canvas,ForeColor=Primary,Font=new Font("맑은 고딕",9)};
   var header=new Panel{Dock=DockStyle.Top,Height=82,BackColor=Surface,Padding=new Padding(20,12,20,8)};
   var title=new Label{AutoSize=true,Location=new Point(20,10),Text=snapshot.Location+"  ·  "+snapshot.Meter.AirQualityMeterName,ForeColor=Primary,Font=new Font("맑은 고딕",14,FontStyle.Bold)};
   var detail=new Label{AutoSize=true,Location=new Point(22,43),ForeColor=Secondary,Text=DateTime.Today.ToString("yyyy년 MM월 dd일")+"  ·  오늘 "+rows.Count.ToString()+"건 수신"};
   var chartPanel=new Panel{Dock=DockStyle.Fill,BackColor=Surface,Padding=new Padding(18),Margin=new Padding(20)};
   var chart=SensorTrendChart(rows,start,end);chart.Dock=DockStyle.Fill;chartPanel.Controls.Add(chart);
   // As in the overview, the fill chart panel is added before the top header so the header docks
   // first.
   header.Controls.Add(detail);header.Controls.Add(title);form.Controls.Add(chartPanel);form.Controls.Add(header);
   // The window is shown non-modal and owned by the dashboard.
   form.Show(this);
  }
 }
}
