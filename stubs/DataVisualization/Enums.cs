// A stand-in for MSChart over ZedGraph: the enumerations MelroLix names, with the values it uses.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Members are numbered from zero in this order, so Line is 0 here, unlike MSChart, where it is
    /// 3.
    /// </summary>
    public enum SeriesChartType { Line, Column, StackedColumn, Bar, Area, StackedArea100, Pie, Doughnut, Funnel, Pyramid }
    public enum ChartValueType { Auto, Double, String, DateTime }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle }
    public enum ChartDashStyle { NotSet, Dash, Dot, Solid }
    public enum ChartHatchStyle { None, WideUpwardDiagonal }
    public enum GradientStyle { None, TopBottom }
    public enum AxisType { Primary, Secondary }
    public enum AxisEnabled { Auto, True, False }
    public enum Docking { Top, Right, Bottom, Left }
    public enum LegendItemOrder { Auto, ReversedSeriesOrder }
    public enum LegendStyle { Row, Table }
    public enum LegendTableStyle { Auto, Wide }
    public enum DateTimeIntervalType { Auto, Hours }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum ChartColorPalette { None, BrightPastel }
    public enum CalloutStyle { SimpleLine, Rectangle }
    public enum ChartElementType { Nothing, PlottingArea, DataPoint, LegendItem }
}
