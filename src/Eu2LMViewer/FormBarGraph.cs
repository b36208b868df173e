/*
 * Draws a horizontal bar chart with one row per entry. Each bar runs from its start to its death
 * value, scaled against term across the panel width, and is coloured by its total against a set of
 * thresholds. Its label goes on whichever side of the bar has the edge nearer the chart's centre
 * line. SetGraphData turns the data arrays into the cached label points, bar rectangles and
 * grid-line endpoints that panel1_Paint reads, so it must run before painting; the Resize and
 * Shown handlers call it. Load and FormClosed restore and save the window size and position
 * through AppManager.MyConfig.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Eu2LMViewer
{
  public partial class FormBarGraph : Form
  {
    // 数値定義
    private const float PADDING = 10;
    private const float HEIGHT_BETWEEN = 16;
    private const float BAR_HEIGHT = 12;
    private const float TEXT_HEIGHT = 20;
    private const float TEXT_BAR = 5;
    private const int SPLIT = 20; // 縦線の数

    private PointF[] textPoints;
    private bool[] textLeftOn;
    private SizeF[] textSizeF;
    private RectangleF[] barRectanglesF;
    private RectangleF barBoxF;

    private string[] _texts;
    private int[] _starts;
    private int[] _deaths;
    private int[] _totals;
    private bool[] _dormants;
    private bool[] _admirals;
    private bool _showMonarchs;
    private float _term;

    private StringFormat textStringFormat = new StringFormat();
    private PointF[] lineTops;
    private PointF[] lineUnders;

    public FormBarGraph(string[] texts, int[] starts, int[] deaths, int[] totals, bool[] dormants, bool[] admirals, bool showMonarchs, float term)
    {
      _texts = texts;
      _starts = starts;
      _deaths = deaths;
      _totals = totals;
      _dormants = dormants;
      _admirals = admirals;
      _showMonarchs = showMonarchs;
      _term = term;

      textSizeF = new SizeF[_texts.Length];
      textPoints = new PointF[_texts.Length];
      textLeftOn = new bool[_texts.Length];
      barRectanglesF = new RectangleF[_texts.Length];
      lineTops = new PointF[SPLIT];
      lineUnders = new PointF[SPLIT];

      // The data must be in place first: ResumeLayout in InitializeComponent can rescale the form
      // and raise Resize, which runs SetGraphData.
      InitializeComponent();
    }

    public void SetGraphData()
    {
      // The drawable width leaves PADDING on both sides; a 281-pixel panel gives 261.
      float width = panel1.Width - (PADDING + PADDING);
      float centerLine = width * 0.5f; // 文字の配置を左右どっちにするのか決める基準
      float top = 14; // Barの上始まりの値

      // Barを求める
      int i;

      float left;
      SizeF barSizeF;
      float barLeft;
      for (i = 0; i < barRectanglesF.Length; i++)
      {
        // The bar width is its share of term across the drawable width; with width 261, start 10,
        // death 30 and term 100, it is 261*20/100 = 52.2.
        left = (width * (_deaths[i] - _starts[i])) / _term;
        barSizeF = new SizeF(left, BAR_HEIGHT);
        // The left edge is PADDING plus the scaled start; with the same numbers it is 10 + 26.1 =
        // 36.1.
        barLeft = PADDING + (width * _starts[i]) / _term;
        barRectanglesF[i] = new RectangleF(new PointF(barLeft, top), barSizeF);
        // Rows step down 16 pixels while bars are 12 high, so a 4-pixel gap separates them.
        top += HEIGHT_BETWEEN;
      }

      // グラフ中心から判断する。
      float pBarCenX, rBarCenX, left01, right01;
      bool isLeftbool;
      top = 14; // Barの上始まりの値
      for (i = 0; i < textPoints.Length; i++)
      {
        // This compares how far each bar edge is from centerLine. For the example bar with
        // centerLine 130.5, the left edge is 94.4 away and the right edge 42.2, so the label goes
        // to the right.
        pBarCenX = centerLine - barRectanglesF[i].X;
        left01 = Math.Abs(pBarCenX);

        rBarCenX = centerLine - (barRectanglesF[i].X + barRectanglesF[i].Width);
        right01 = Math.Abs(rBarCenX);

        isLeftbool = false;
        if (left01 < right01)
        {
          isLeftbool = true;
        }
        else if (left01 == right01)
        {
          // On an exact tie, the label goes left only when the bar starts right of centerLine.
          if (centerLine - barRectanglesF[i].X < 0)
          {
            isLeftbool = true;
          }
        }

        if (isLeftbool)
        {
          textLeftOn[i] = true;
          // The label is anchored TEXT_BAR pixels left of the bar; panel1_Paint right-aligns it,
          // so the text ends at that point.
          textPoints[i] = new PointF(barRectanglesF[i].X - TEXT_BAR, top);
        }
        else
        {
          textLeftOn[i] = false;
          textPoints[i] = new PointF(barRectanglesF[i].X + barRectanglesF[i].Width + TEXT_BAR, top);
        }
        top += HEIGHT_BETWEEN;
      }

      // The panel height is the final row offset plus TEXT_HEIGHT so the last label fits; the
      // form's AutoScroll lets a taller panel scroll.
      panel1.Height = (int)(TEXT_HEIGHT + top);

      barBoxF = new RectangleF(new PointF(PADDING, PADDING), new SizeF(width, top));

      // 縦線初期化
      float shitenPoint = width / TEXT_HEIGHT;
      float X = PADDING;
      for (i = 0; i < lineTops.Length; i++)
      {
        lineTops[i].X = X;
        lineUnders[i].X = X;
        X += shitenPoint;
        lineTops[i].Y = PADDING;
        lineUnders[i].Y = PADDING + top;
      }
    }

    private void BarGraph_Resize(object sender, EventArgs e)
    {
      // The panel width is matched to the client area first so SetGraphData lays out for the new
      // width.
      panel1.Width = this.ClientSize.Width;

      SetGraphData();
      panel1.Refresh();
    }

    private void panel1_Paint(object sender, PaintEventArgs e)
    {
      // 縦線（5本ごとに実線）
      Pen tempPen = new Pen(Color.DarkBlue);
      int tempSplit = 5;
      int tempSplitPont = tempSplit;
      int i;
      // Index 0 is skipped because that line lies on the frame's left edge; indices 5, 10 and 15
      // are drawn solid and the rest dashed.
      for (i = 1; i < lineTops.Length; i++)
      {
        tempPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        if (i == tempSplitPont)
        {
          tempPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
          tempSplitPont += tempSplit;
        }
        e.Graphics.DrawLine(tempPen, lineTops[i], lineUnders[i]);
      }
      tempPen.Dispose();
      // 文字
      Font tempFont = null;
      for (i = 0; i < textPoints.Length; i++)
      {
        // Dormant rows get a new bold-italic font, while other rows reuse the form's font.
        if (_dormants[i])
        {
          tempFont = new Font(this.Font, FontStyle.Bold | FontStyle.Italic);
        }
        else
        {
          tempFont = this.Font;
        }
        if (textLeftOn[i])
        {
          textStringFormat.Alignment = StringAlignment.Far;
        }
        else
        {
          textStringFormat.Alignment = StringAlignment.Near;
        }
        // For admirals, an underlined font is built from the current one, and the intermediate
        // font is released unless it is the form's own.
        if (_admirals[i])
        {
          Font baseFont = tempFont;
          tempFont = new Font(baseFont, FontStyle.Underline);
          if (baseFont != this.Font) { baseFont.Dispose(); }
        }
        e.Graphics.DrawString(_texts[i], tempFont, Brushes.Black, textPoints[i], textStringFormat);
        // Only the fonts made for this row are released; the form's own font stays.
        if (tempFont != this.Font) { tempFont.Dispose(); }
      }
      // Bar描く
      int[] percent = new int[4];

      Brush targetColor = null;
      // The colour thresholds depend on whether monarchs are shown.
      if (_showMonarchs)
      {
        percent[0] = 7;
        percent[1] = 12;
        percent[2] = 17;
        percent[3] = 22;
      }
      else
      {
        percent[0] = 6;
        percent[1] = 9;
        percent[2] = 13;
        percent[3] = 17;
      }
      int[] limit;
      for (i = 0; i < barRectanglesF.Length; i++)
      {
        // limit points at the shared percent array; admirals get a separate array rather than
        // changing it.
        limit = percent;
        // 名将はパーセントを減らす。
        if (_admirals[i])
        {
          limit = new int[] { 6, 9, 12, 15 };
        }
        // Each bar takes the colour of the first threshold it falls below. For example, without
        // monarchs a total of 10 is not below 6 or 9 but is below 13, so it is yellow.
        if (_totals[i] < limit[0])
        {
          targetColor = Brushes.Red;
        }
        else if (_totals[i] < limit[1])
        {
          targetColor = Brushes.DarkOrange;
        }
        else if (_totals[i] < limit[2])
        {
          targetColor = Brushes.Yellow;
        }
        else if (_totals[i] < limit[3])
        {
          targetColor = Brushes.GreenYellow;
        }
        else
        {
          targetColor = Brushes.Green;
        }
        e.Graphics.FillRectangle(targetColor, barRectanglesF[i]);
      }
      // 枠
      e.Graphics.DrawRectangle(Pens.Black, Rectangle.Round(barBoxF));
    }

    private void BarGraph_Shown(object sender, EventArgs e)
    {
      // Passing null arguments is enough here, since the handler ignores them; this lays out and
      // paints once the form is visible.
      BarGraph_Resize(null, null);
    }

    #region form

    private void FormBarGraph_FormClosed(object sender, FormClosedEventArgs e)
    {
      // The bounds are saved only in the Normal state, so maximized or minimized bounds are not
      // stored.
      if (this.WindowState == FormWindowState.Normal)
      {
        //大きさを記憶
        AppManager.MyConfig.FormBarGraphSize = this.Size;
        //場所を記憶
        AppManager.MyConfig.FormBarGraphPoint = this.Location;
      }
    }

    /// <summary>
    /// An empty size or point means nothing was saved; Point.IsEmpty is also true for (0,0), so
    /// that location is not restored.
    /// </summary>
    private void FormBarGraph_Load(object sender, EventArgs e)
    {
      //前回保存したサイズに変更
      if (!AppManager.MyConfig.FormBarGraphSize.IsEmpty)
        this.Size = AppManager.MyConfig.FormBarGraphSize;
      //前回保存した位置に変更
      if (!AppManager.MyConfig.FormBarGraphPoint.IsEmpty)
        this.Location = AppManager.MyConfig.FormBarGraphPoint;
    }

    #endregion
  }
}
