/*
 * Shows a list of stocks as a vertical stack of editor controls. SetStocksCore passes the stocks
 * to GroupStockInfo, which splits them into runs of consecutive stocks, each tagged with one
 * element type. MakeElements then turns those runs into child controls of a one-column table. When
 * the new runs have the same sequence of types as the previous ones, the existing controls are
 * kept and only given their new stocks. Otherwise every child is disposed and rebuilt, with a thin
 * separator between neighbours. CurrentElements keeps the runs from the last call so the next call
 * can compare against them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI.Productions;
using System.Diagnostics;

namespace melveLia.Heroglyph.UI.Controls
{
    public class ProductionStockClusterControl : ProductionStockGroupUserControl
    {
        /// <summary>サブ音のレイアウト定義を行います。
        /// </summary>
        public class ElementInfo
        {
            /// <summary>
            /// ElementInfo クラスの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="stocks"></param>
            /// <param name="type"></param>
            public ElementInfo(Stock[] stocks, StockElementType type)
            {
                Stocks = stocks;
                Type = type;
            }

            /// <summary>Uiで扱う種類を取得します。
            /// </summary>
            public StockElementType Type { get; private set; }

            /// <summary>コントロールに設定されるStockの配列を取得します。
            /// </summary>
            public Stock[] Stocks { get; private set; }

            /// <summary>生成されたコントロールを取得します。
            /// </summary>
            public Control Control { get; internal set; }
        }

        /// <summary>
        /// コントロールの種類です
        /// </summary>
        public enum StockElementType
        {
            /// <summary>
            /// Unknown is only the starting value of GroupStockInfo's open-run type and is never
            /// put into an emitted ElementInfo; CreateControl rejects it.
            /// </summary>
            Unknown,
            Textbox,
            Effect,
            Preset,
            Image,
            Time,
        }
        
        /// <summary>
        /// Runs from the last MakeElements call, whose Control fields point at the live children;
        /// null before the first call and after RemoveControls.
        /// </summary>
        List<ElementInfo> CurrentElements;
        System.ComponentModel.IContainer components = null;

        #region 初期化...
        /// <summary>
        /// ProductionStockClusterControl クラスのインスタンスを初期化します。
        /// </summary>
        public ProductionStockClusterControl() : base()
        {
            this.InitializeComponent();
        }
        #endregion

        #region プロパティ...

        /// <summary>サブのコントロールを格納しているコレクションを取得します。
        /// </summary>
        Control.ControlCollection SubControls
        {
            [DebuggerStepThrough]
            get { return this.tableLayoutPanel.Controls; }
        }
        #endregion

        #region 操作...
        /// <summary>要素を受け取り、適切なコントロールを生成します。
        /// </summary>
        /// <param name="inf"></param>
        void MakeControl(ElementInfo inf)
        {
            // CreateControl either returns a new control or throws, so this branch runs whenever
            // no exception occurs.
            Control newCtrl = CreateControl(inf.Type);
            if (newCtrl != null)
            {
                // Every control CreateControl builds must implement both IStockBehaviorControl and
                // IWindowManagerRef, or these casts throw InvalidCastException.
                IStockBehaviorControl stockControl = (IStockBehaviorControl)newCtrl;
                ((IWindowManagerRef)newCtrl).WindowManager = WindowManager;

                // line食いを入れる
                if (SubControls.Count > 0)
                {
                    // A separator goes before every control except the first, so n elements give
                    // 2n-1 children: three elements give control, separator, control, separator,
                    // control.
                    SubControls.Add(NewSeperator());
                }

                // stockを入れる
                newCtrl.Dock = DockStyle.Fill;
                SubControls.Add(newCtrl);
                inf.Control = newCtrl;

                // Keeps one more row style than children: after the first control there are two
                // styles, and after a separator and a second control (three children) there are
                // four.
                while (SubControls.Count >= this.tableLayoutPanel.RowStyles.Count)
                {
                    this.tableLayoutPanel.RowStyles.Add(new RowStyle());
                }

                stockControl.SetStocks(inf.Stocks);
                // The handler is attached once per created control; controls reused by
                // MakeElements keep this subscription.
                stockControl.StockPropertyModified += this.stocks_StockPropertyModified;
            }
        }

        /// <summary>サブのコントロールを除去して、内部的な状態をリセットします。
        /// </summary>
        void RemoveControls()
        {
            // The children are copied into an array first, because disposing a child removes it
            // from its parent and would change the collection during the loop.
            foreach (Control ctrl in SubControls.Cast<Control>().ToArray())
            {
                ctrl.Dispose();
            }
            SubControls.Clear();

            // Clearing CurrentElements forces the next MakeElements call to rebuild, since
            // ElementEquals treats null against a non-null list as different.
            CurrentElements = null;
        }

        void MakeElements(List<ElementInfo> infs)
        {
            tableLayoutPanel.SuspendLayout();

            // Only the sequence of element types is compared, so a list of the same shape (for
            // example Textbox then Image) reuses the controls and only swaps their stocks. A null
            // infs always takes the rebuild path, which just clears the table.
            if (infs != null && ElementEquals(this.CurrentElements, infs))
            {
                for (int i = 0; i < infs.Count; ++i)
                {
                    // Index i in CurrentElements matches index i in infs because ElementEquals
                    // confirmed equal counts and types; the new ElementInfo takes over the live
                    // control.
                    infs[i].Control = CurrentElements[i].Control;
                    IStockBehaviorControl stockControl = (IStockBehaviorControl)infs[i].Control;
                    stockControl.SetStocks(infs[i].Stocks);
                }
            }
            else
            {
                // The table stays hidden while children are disposed and recreated, and is shown
                // again after layout resumes.
                tableLayoutPanel.Visible = false;

                RemoveControls();

                if (infs != null && infs.Count > 0)
                {
                    // Checked before any control is created because MakeControl hands
                    // WindowManager to each new control; by this point the table has already been
                    // emptied.
                    if (WindowManager == null)
                    {
                        throw new NullReferenceException("WindowManager == null");
                    }

                    foreach (ElementInfo inf in infs)
                    {
                        MakeControl(inf);
                    }
                }
            }

            // An empty list is stored as-is, so a following empty list compares equal and takes
            // the reuse path with nothing to update.
            CurrentElements = infs;

            tableLayoutPanel.ResumeLayout(performLayout: true);
            tableLayoutPanel.Visible = true;
        }
        #endregion

        #region UserControlBase...
        /// <inheritdoc />
        protected override void Dispose2()
        {
            // Disposes all children through RemoveControls when the base class tears this control
            // down.
            RemoveControls();
        }

        /// <inheritdoc />
        public override void SetStocksCore(IList<Stock> collection)
        {
            List<ElementInfo> infoList = GroupStockInfo(collection);
            MakeElements(infoList);
        }
        #endregion

        #region static...
        /// <summary>
        /// Two null lists count as equal and one null does not; only Type at each position is
        /// compared, never the stocks.
        /// </summary>
        static bool ElementEquals(List<ElementInfo> a, List<ElementInfo> b)
        {
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            if (a.Count != b.Count)
            {
                return false;
            }
            for (int i = 0; i < a.Count; ++i)
            {
                ElementInfo ae = a[i];
                ElementInfo be = b[i];
                if (ae.Type != be.Type)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the element types a behavior can appear under; the first entry is the type a new
        /// run starts with. Effect is listed twice so it passes GroupStockInfo's two-type test, and
        /// consecutive effects with matching GroupID share a run. Behaviors not listed give an
        /// empty list and are skipped.
        /// </summary>
        static List<StockElementType> ElementsFor(BehaviorType bt)
        {
            List<StockElementType> ct = new List<StockElementType>();
            switch (bt)
            {
                case BehaviorType.Textbox:
                case BehaviorType.TextboxDesign:
                case BehaviorType.Textline:
                case BehaviorType.TextlineDesign:
                    ct.Add(StockElementType.Textbox);
                    ct.Add(StockElementType.Preset);
                    break;
                case BehaviorType.Image:
                    ct.Add(StockElementType.Image);
                    break;
                case BehaviorType.Time:
                    ct.Add(StockElementType.Time);
                    break;
                case BehaviorType.Design:
                    ct.Add(StockElementType.Preset);
                    ct.Add(StockElementType.Textbox);
                    break;
                case BehaviorType.Effect:
                    ct.Add(StockElementType.Effect);
                    ct.Add(StockElementType.Effect);
                    break;
                case BehaviorType.ProjectOverlapTime:
                    ct.Add(StockElementType.Time);
                    break;
                default:
                    break;
            }
            return ct;
        }

        /// <summary>
        /// Maps each element type to a new editor control; Unknown and any other value throw
        /// NotSupportedException.
        /// </summary>
        static Control CreateControl(StockElementType ctrlType)
        {
            switch (ctrlType)
            {
                case StockElementType.Textbox:
                    return new ProductionStockGroupTextboxControl();
                case StockElementType.Time:
                    return new ProductionStockTimeControl();
                case StockElementType.Effect:
                    return new ProductionStockGroupEffectsControl();
                case StockElementType.Preset:
                    return new ProductionStockGroupDesignControl();
                case StockElementType.Image:
                    return new ProductionStockGroupImageControl();
                default:
                    throw new NotSupportedException("StockControl not supported: " + ctrlType.ToString());
            }
        }

        /// <summary>
        /// Builds the one-pixel line placed between children: translucent white (alpha 80), with 6
        /// px side margins and 4 px top and bottom margins.
        /// </summary>
        static KryptonBorderEdge NewSeperator()
        {
            KryptonBorderEdge sep = new KryptonBorderEdge();
            sep.Dock = DockStyle.Top;
            sep.Size = new System.Drawing.Size(1, 1);
            sep.Margin = new Padding(6, 4, 6, 4);
            sep.StateCommon.Color1 = Color.FromArgb(80, Color.White);
            return sep;
        }

        /// <summary>コントロールに渡す定義に変換します。
        /// </summary>
        /// <param name="inputStocks"></param>
        /// <returns></returns>
        public static List<ElementInfo> GroupStockInfo(IList<Stock> inputStocks)
        {
            // Walks the stocks once, collecting consecutive ones in stocks and emitting a run
            // whenever a split is decided. currentType is the type of the open run, taken from
            // types[0] of the stock that opened it.
            List<ElementInfo> retVal = new List<ElementInfo>();
            List<Stock> stocks = new List<Stock>();
            StockElementType currentType = StockElementType.Unknown;

            for (int i = 0; i < inputStocks.Count; ++i)
            {
                Stock st = inputStocks[i];
                List<StockElementType> types = ElementsFor(st.Behavior.Type);
                if (types.Count == 0)
                {
                    continue;
                }
                bool split = false;
                // A stock whose types do not include the open run's type starts a new run. So does
                // any single-type behavior such as Image or Time, so each of those stands alone.
                if (!types.Contains(currentType))
                {
                    split = true;
                }
                else if (types.Count < 2)
                {
                    split = true;
                }
                else
                {
                    // textboxとBeveler（OutlineRenderer）のようにどちらも表示したいステージの場合で
                    // リストに同じグループのデータが入っていなかった場合、別のグループとして分割する
                    // 例: boxとbeveler（bevelerはサブaを持ちます）
                    //     （正しい例）save box01 beveler01 rere box02 beveler02
                    //     （不正な例）save box01 beveler01 rere beveler02 box02
                    // ※tv5従来の場合はStockGroupによってboxがないstockにboxを配置していた歴史がある。
                    //   だからこの条件は大事です。そうしないと（boxがないのに）beveler02の前にboxをつけます
                    if (types[0] == currentType && types.IndexOf(currentType, 1) < 0)
                    {
                        split = true;
                    }
                }

                if (split)
                {
                    // For the first kept stock, stocks is still empty and currentType is Unknown,
                    // so nothing is emitted.
                    if (stocks.Count > 0)
                    {
                        retVal.Add(new ElementInfo(stocks.ToArray(), currentType));
                    }
                    stocks.Clear();
                    currentType = types[0];
                }
                else
                {
                    // 直近のstockのGroupIDが同じであるかを確認します。
                    // 同じ場合は、グループ分けをします。空または一致しない場合は、ここで切断します
                    Stock lastStock = stocks[stocks.Count - 1];
                    // stocks is never empty here, because this branch needs currentType to be in
                    // types, which Unknown never is, so an earlier split has already added a
                    // stock. The run continues only when both GroupIDs are non-empty and equal,
                    // ignoring case under the current culture. Otherwise the run is closed and
                    // this stock opens a new run of its own types[0].
                    if (string.IsNullOrEmpty(lastStock.Behavior.GroupID)
                        || string.IsNullOrEmpty(st.Behavior.GroupID)
                        || !string.Equals(st.Behavior.GroupID, lastStock.Behavior.GroupID, StringComparison.CurrentCultureIgnoreCase))
                    {
                        retVal.Add(new ElementInfo(stocks.ToArray(), currentType));
                        stocks.Clear();
                        currentType = types[0];
                    }
                }

                stocks.Add(st);
            }
            // Emits the last open run; input with no displayable stocks yields an empty list.
            if (stocks.Count > 0)
            {
                retVal.Add(new ElementInfo(stocks.ToArray(), currentType));
                stocks.Clear();
            }
            return retVal;
        }
        #endregion

        #region イベントハンドラー...
        /// <summary>
        /// デザインパネルの設定が変更されたときに発生します。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクトです</param>
        /// <param name="e">イベント引数です</param>
        void stocks_StockPropertyModified(object sender, EventArgs e)
        {
            // Forwards a change in any child editor as this control's own modification event.
            this.OnStockPropertyModified(e);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(250, 80);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // ProductionStockClusterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ProductionStockClusterControl";
            this.Size = new System.Drawing.Size(250, 80);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Single-column table holding all children and separators; SubControls returns its
        /// Controls.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;

    }
}
