/*
 * Prints the project as a fixed document of landscape pages. A selection dialog first picks the
 * sections, then the system print dialog picks the printer. Pages are built in a fixed order:
 * program, memos, parameters and multi-selections, each for the common CalteVia data first and
 * then for each enabled ID. Each page is a FixedPage holding a 700-high DockPanel with the
 * PrintingHedder_Makeed element, an optional section title, a Viewbox-scaled grid and the
 * PrintingHudder_Makeed element. One page counter runs across all sections, and nothing reaches
 * the printer when no page was built.
 */
using System;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace QuadeTec
{
    public partial class MainWindow
    {
        /// <summary>
        /// Menu handler that builds every page as WPF controls on the calling thread before one
        /// PrintDocument call. The whole document is held in memory until that call. Cancelling
        /// either dialog returns before any page is created.
        /// </summary>
        public void MenuItem_Click_5(object sender, RoutedEventArgs e)
        {
            // OutFocus runs before any dialog opens. The rest of the method reads the data through
            // m_CommonData as it stands after this call.
            OutFocus();
            // The selection dialog is built from Common._class, so the button caption has to be
            // written into it first. That same object carries the four section check boxes read
            // further down.
            Common._class.WinComu_btn1_Text = this.FindResource("印刷").ToString();
            WinComu_Select WComu = new WinComu_Select(Common._class);
            // Giving the dialog this window's resources lets it look up the same resource keys
            // this method passes to FindResource.
            WComu.Resources = this.Resources;
            WComu.Owner = System.Windows.Window.GetWindow(this);
            WComu.ShowDialog();
            // Strat is read after the modal dialog has closed. False means printing was not
            // started, so the printer dialog is never shown.
            if (WComu.Strat == false)
            {
                return;
            }
            PrintDialog dlg = new PrintDialog();
            // ShowDialog returns a nullable bool. Only an explicit true continues; false and null
            // both end the method without building anything.
            bool? pdiag_b = dlg.ShowDialog();
            if (pdiag_b == true)
            {
                PrintQueue.CreateXpsDocumentWriter(dlg.PrintQueue);
                // The ticket is taken from the dialog and changed in place to A4 and landscape,
                // which matches the wide page size given to each FixedPage below.
                PrintTicket pt = dlg.PrintTicket;
                pt.PageMediaSize = new PageMediaSize(PageMediaSizeName.ISOA4);
                pt.PageOrientation = PageOrientation.Landscape;
                //ページ2、ページ用の最終ドキュメント
                FixedDocument mainDoc = new FixedDocument();

                // Page margins in device-independent units: 50 left, 20 top, 30 right and 20
                // bottom. The same four values are also used as the margin of section titles, memo
                // entries and multi-selection rows.
                double fMarginDou = 20;
                double fLMarginDou = 50;
                double fRMarginDou = 30;
                double fBMarginDou = 20;

                // Page number handed to every PrintingHedder_Makeed call. It starts at 1 and grows
                // only when a page is really added, so numbering runs on across sections. For
                // example, three program pages make the first memo page number 4.
                int iReizo = 1;
                // True until the current section's first page is built. Only that page's title
                // block gets text; later pages get an empty TextBlock. The program section sets it
                // once for all its subsections, while every memo, parameter and multi-selection
                // subsection sets it back to true.
                bool bReizo = true;

                // center is the index of the next item to examine and count the number of items
                // already placed on the page being filled. Each subsection resets both before it
                // starts.
                int center = 0;
                int count = 0;
                // Program section, chosen by the first check box of the selection dialog. It
                // covers the common flag entries, the common IO entries, and then the start,
                // output and flag entries of each enabled ID.
                if (Common._class.WinComu_cbox1_Check)  //プログラム
                {
                    //GFLAG
                    center = 0;
                    count = 0;
                    // Outer loop: one candidate page per pass, repeated until every common flag
                    // entry has been examined. A candidate whose grid is still empty is never
                    // added to the document.
                    do
                    {
                        FixedPage fp = new FixedPage();
                        fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                        //print
                        UniformGrid print = new UniformGrid();
                        // A single-column grid 1300 wide stacks one CCProgram_G row per printed
                        // entry. The Viewbox below scales the grid to its 1000 width.
                        print.Width = 1300;
                        print.Columns = 1;
                        print.HorizontalAlignment = HorizontalAlignment.Stretch;
                        // Fills the page with up to 16 entries whose Output_Enable is set.
                        // Disabled entries are passed over without using a slot. The do-while
                        // reads index 0 before any bound check, so the list must hold at least one
                        // entry.
                        do
                        {
                            if (m_CommonData.selectData_G.SelectFlgObject[center].Output_Enable)
                            {
                                CCProgram_G g2 = new CCProgram_G();
                                g2.Resources = this.Resources;
                                // Each row is bound straight to its entry in selectData_G, so the
                                // printed values are whatever those objects hold at the moment of
                                // printing.
                                g2.DataContext = m_CommonData.selectData_G.SelectFlgObject[center];
                                g2.Margin = new System.Windows.Thickness(20, 0, 0, 0);
                                print.Children.Add(g2);
                                count++;
                            }
                            center++;
                            // Reaching the last index forces count to 16 so the partial last page
                            // is still emitted. For example, with 20 enabled entries the first
                            // pass fills 16 rows and the final pass collects 4, which are printed
                            // because count was forced.
                            if (center >= Common.D_GFLG_NUM)
                            {
                                count = 16;
                                break;
                            }

                        } while (count < 16);
                        // The children check drops a candidate page when the forced end is reached
                        // with nothing collected. That happens when every entry after the previous
                        // full page is disabled.
                        if (count >= 16 && print.Children.Count > 0)
                        {
                            // Uniform stretch keeps the grid's proportions while fitting it into
                            // 1000 width. A 1300-wide grid therefore shrinks to about 1000/1300 of
                            // its size, or further if the height left in the panel is smaller.
                            Viewbox vbox = new Viewbox();
                            vbox.Child = print;
                            vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                            vbox.Width = 1000;
                            TextBlock tb = new TextBlock();
                            // Only the first page of the whole program section gets the title text
                            // and margin. On later pages tb stays empty but is still docked at the
                            // top, so the layout keeps the same order.
                            if (bReizo)
                            {
                                tb.Text = this.FindResource("【プログラム】").ToString();
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                bReizo = false;
                            }

                            // The 700-high DockPanel takes, in order: the PrintingHedder_Makeed
                            // element, the title, a ProgramHedder, the grid docked to the top, and
                            // the PrintingHudder_Makeed element last.
                            System.Windows.Controls.DockPanel dockP = new DockPanel();
                            dockP.Height = 700;
                            // PrintingHedder_Makeed gets the current page number and the label
                            // CalteVia. Every common page passes that label; the per-ID pages pass
                            // ID. followed by the ID number.
                            dockP.Children.Add(PrintingHedder_Makeed(iReizo, "CalteVia"));
                            dockP.Children.Add(tb);
                            DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                            // ProgramHedder is added before the grid on every program page. It
                            // gets this window's resources, the page's left and right margins and
                            // the same 1000 width as the Viewbox.
                            ProgramHedder g1 = new ProgramHedder();
                            g1.Resources = this.Resources;
                            g1.Margin = new System.Windows.Thickness(fLMarginDou, 0, fRMarginDou, 0);
                            g1.Width = 1000;
                            dockP.Children.Add(g1);
                            dockP.Children.Add(vbox);
                            DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(PrintingHudder_Makeed());
                            // With LastChildFill off, the element added last keeps its own size
                            // instead of filling the height left in the panel.
                            dockP.LastChildFill = false;
                            fp.Children.Add(dockP);

                            // The page is 1122.24 by 793.92 units, wider than tall, matching the
                            // landscape orientation set on the ticket. Every page built below uses
                            // the same size.
                            fp.Width = 1122.24;
                            fp.Height = 793.92;

                            // PageContent wraps the FixedPage so it can join the document. After
                            // it is added, the page number moves on and count is cleared so the
                            // next pass starts an empty page.
                            PageContent pc = new PageContent();
                            pc.Child = fp;

                            mainDoc.Pages.Add(pc);
                            iReizo++;
                            count = 0;
                        }
                    } while (center < Common.D_GFLG_NUM);

                    //CalteVia-IO
                    center = 0;
                    // Second program subsection: the same paging, run over SelectMiOIOObject up to
                    // D_CalteVia_OUT_NUM, with 20 rows per page instead of 16.
                    count = 0;
                    do
                    {
                        FixedPage fp = new FixedPage();
                        fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                        //print
                        UniformGrid print = new UniformGrid();
                        print.Width = 1300;
                        print.Columns = 1;
                        print.HorizontalAlignment = HorizontalAlignment.Stretch;
                        // Collects up to 20 entries with Output_Enable set. Reaching
                        // D_CalteVia_OUT_NUM forces count to 20 so a partial final page is kept.
                        // For example, 45 enabled entries give pages of 20, 20 and 5 rows.
                        do
                        {
                            if (m_CommonData.selectData_G.SelectMiOIOObject[center].Output_Enable)
                            {
                                CCProgram_G g2 = new CCProgram_G();
                                // IO rows are drawn at font size 10, while the common flag rows
                                // keep the control's default size.
                                g2.FontSize = 10;
                                g2.Resources = this.Resources;
                                g2.DataContext = m_CommonData.selectData_G.SelectMiOIOObject[center];
                                g2.Margin = new System.Windows.Thickness(20, 0, 0, 0);
                                print.Children.Add(g2);
                                count++;
                            }
                            center++;
                            if (center >= Common.D_CalteVia_OUT_NUM)
                            {
                                count = 20;
                                break;
                            }

                        } while (count < 20);
                        if (count >= 20 && print.Children.Count > 0)
                        {
                            Viewbox vbox = new Viewbox();
                            vbox.Child = print;
                            vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                            vbox.Width = 1000;
                            TextBlock tb = new TextBlock();
                            // bReizo is already false here if the flag subsection printed a page,
                            // so the title appears on this subsection's first page only when no
                            // flag page came before it.
                            if (bReizo)
                            {
                                tb.Text = this.FindResource("【プログラム】").ToString();
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                bReizo = false;
                            }

                            System.Windows.Controls.DockPanel dockP = new DockPanel();
                            dockP.Height = 700;
                            dockP.Children.Add(PrintingHedder_Makeed(iReizo, "CalteVia"));
                            dockP.Children.Add(tb);
                            DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                            ProgramHedder g1 = new ProgramHedder();
                            g1.Resources = this.Resources;
                            g1.Margin = new System.Windows.Thickness(fLMarginDou, 0, fRMarginDou, 0);
                            g1.Width = 1000;
                            dockP.Children.Add(g1);
                            dockP.Children.Add(vbox);
                            DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(PrintingHudder_Makeed());
                            dockP.LastChildFill = false;
                            fp.Children.Add(dockP);

                            fp.Width = 1122.24;
                            fp.Height = 793.92;

                            PageContent pc = new PageContent();
                            pc.Child = fp;

                            mainDoc.Pages.Add(pc);
                            iReizo++;
                            count = 0;
                        }
                    } while (center < Common.D_CalteVia_OUT_NUM);

                    // Per-ID program pages. iFl is zero-based, so EnableControll is read at iFl +
                    // 1 and the label is ID. plus iFl + 1; for example, iFl 0 reads
                    // EnableControll[1] and prints ID.1.
                    for (int iFl = 0; iFl < Common.D_N1_NUM; iFl++)
                    {
                        // A Pro value of 0 skips the ID, so a disabled ID adds no program pages.
                        // Slot 0 of EnableControll is never read by this loop.
                        if (Common.simMenu.EnableControll[iFl + 1].Pro != 0)
                        {
                            center = 0;
                            count = 0;
                            // The start and output page is built without an outer paging loop, so
                            // all of its rows go on one page and the Viewbox shrinks them
                            // together.
                            FixedPage fp = new FixedPage();
                            fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                            //print
                            UniformGrid print = new UniformGrid();
                            print.Width = 1300;
                            print.Columns = 1;
                            print.HorizontalAlignment = HorizontalAlignment.Stretch;
                            // Puts D_N1_OUT_NUM + 1 rows on this page without checking
                            // Output_Enable. Row 0 shows the start object and each later row shows
                            // SelectOutObject[center - 1]. center moves in step with i, so row 1
                            // maps to output index 0.
                            for (int i = 0; i < Common.D_N1_OUT_NUM + 1; i++)
                            {
                                if (center >= Common.D_N1_OUT_NUM + 1)
                                {
                                    break;
                                }
                                CCProgram_N g2 = new CCProgram_N();
                                g2.Resources = this.Resources;
                                // Only the start row is set to font size 10; the output rows keep
                                // the default size.
                                if (i == 0)
                                {
                                    g2.DataContext = m_CommonData.selectData_N[iFl].SelectStartObject;
                                    g2.FontSize = 10;
                                }
                                else
                                {
                                    g2.DataContext = m_CommonData.selectData_N[iFl].SelectOutObject[center - 1];
                                }
                                g2.Margin = new System.Windows.Thickness(20, 0, 0, 0);
                                print.Children.Add(g2);
                                count++;
                                center++;
                            }
                            // count is nonzero once the row loop has run, so each enabled ID gets
                            // this page before its flag pages.
                            if (count != 0)
                            {
                                Viewbox vbox = new Viewbox();
                                vbox.Child = print;
                                vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                                vbox.Width = 1000;
                                TextBlock tb = new TextBlock();
                                if (bReizo)
                                {
                                    tb.Text = this.FindResource("【プログラム】").ToString();
                                    tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                    bReizo = false;
                                }

                                System.Windows.Controls.DockPanel dockP = new DockPanel();
                                dockP.Height = 700;
                                // The label for this ID is built from the zero-based index, e.g.
                                // the third ID passes ID.3, and the page number continues from the
                                // common pages.
                                dockP.Children.Add(PrintingHedder_Makeed(iReizo, "ID." + (iFl + 1)));
                                dockP.Children.Add(tb);
                                DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                                ProgramHedder g1 = new ProgramHedder();
                                g1.Resources = this.Resources;
                                g1.Margin = new System.Windows.Thickness(fLMarginDou, 0, fRMarginDou, 0);
                                g1.Width = 1000;
                                g1.a = 1;
                                dockP.Children.Add(g1);
                                dockP.Children.Add(vbox);
                                DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                                dockP.Children.Add(PrintingHudder_Makeed());
                                dockP.LastChildFill = false;
                                fp.Children.Add(dockP);

                                fp.Width = 1122.24;
                                fp.Height = 793.92;

                                PageContent pc = new PageContent();
                                pc.Child = fp;

                                mainDoc.Pages.Add(pc);
                                iReizo++;
                            }

                            // Flag pages for the same ID, paged 20 rows at a time and limited to
                            // entries with Output_Enable set. The fp and print variables declared
                            // for the start and output page are reused here.
                            center = 0;
                            count = 0;
                            do
                            {
                                fp = new FixedPage();
                                fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                //print
                                print = new UniformGrid();
                                print.Width = 1300;
                                print.Columns = 1;
                                print.HorizontalAlignment = HorizontalAlignment.Stretch;
                                do
                                {
                                    // selectData_N is indexed by ID first, so each ID's flag list
                                    // is read separately from its own data object.
                                    if (m_CommonData.selectData_N[iFl].SelectFlgObject[center].Output_Enable)
                                    {
                                        CCProgram_N g2 = new CCProgram_N();
                                        g2.FontSize = 10;
                                        g2.Resources = this.Resources;
                                        g2.DataContext = m_CommonData.selectData_N[iFl].SelectFlgObject[center];
                                        g2.Margin = new System.Windows.Thickness(20, 0, 0, 0);
                                        print.Children.Add(g2);
                                        count++;
                                    }
                                    center++;
                                    // Reaching D_N1_FLG_NUM forces count to 20, so a partial last
                                    // page is printed if it has any rows.
                                    if (center >= Common.D_N1_FLG_NUM)
                                    {
                                        count = 20;
                                        break;
                                    }

                                } while (count < 20);
                                // As in the common sections, a final pass that found no enabled
                                // flags adds no page.
                                if (count >= 20 && print.Children.Count > 0)
                                {
                                    Viewbox vbox = new Viewbox();
                                    vbox.Child = print;
                                    vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                                    vbox.Width = 1000;
                                    TextBlock tb = new TextBlock();
                                    if (bReizo)
                                    {
                                        tb.Text = this.FindResource("【プログラム】").ToString();
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                        bReizo = false;
                                    }

                                    System.Windows.Controls.DockPanel dockP = new DockPanel();
                                    dockP.Height = 700;
                                    // The flag pages carry the same ID label and the running page
                                    // number, so an ID's start page and flag pages are numbered
                                    // one after another.
                                    dockP.Children.Add(PrintingHedder_Makeed(iReizo, "ID." + (iFl + 1)));
                                    dockP.Children.Add(tb);
                                    DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                                    ProgramHedder g1 = new ProgramHedder();
                                    g1.Resources = this.Resources;
                                    g1.Margin = new System.Windows.Thickness(fLMarginDou, 0, fRMarginDou, 0);
                                    g1.Width = 1000;
                                    g1.a = 1;
                                    dockP.Children.Add(g1);
                                    dockP.Children.Add(vbox);
                                    DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(PrintingHudder_Makeed());
                                    dockP.LastChildFill = false;
                                    fp.Children.Add(dockP);

                                    fp.Width = 1122.24;
                                    fp.Height = 793.92;

                                    PageContent pc = new PageContent();
                                    pc.Child = fp;

                                    mainDoc.Pages.Add(pc);
                                    iReizo++;
                                    count = 0;
                                }
                            } while (center < Common.D_N1_FLG_NUM);
                        }
                    }
                } //プログラム

                // Memo section, chosen by the second check box. Each subsection lists only entries
                // that have a memo, as number : memo, in four columns with up to 40 entries per
                // page.
                if (Common._class.WinComu_cbox2_Check) //コメント印刷
                {
                    center = 0;
                    count = 0;
                    // Every memo subsection resets bReizo, so each one shows its own title on its
                    // first page.
                    bReizo = true;
                    do
                    {
                        FixedPage fp = new FixedPage();
                        fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                        //print
                        UniformGrid print = new UniformGrid();
                        print.Width = 1300;
                        // Four columns of a 40-entry page hold up to ten memos per column;
                        // UniformGrid fills a row across before starting the next one.
                        print.Columns = 4;
                        print.HorizontalAlignment = HorizontalAlignment.Stretch;
                        do
                        {
                            // An entry is listed when strMemo differs from the empty string. A
                            // null memo also differs, so it is listed with its number and
                            // separator only.
                            if (m_CommonData.signalGFLAG_G[center].strMemo != "")
                            {
                                TextBlock tb = new TextBlock();
                                // The label uses the 1-based position, so entries keep their real
                                // numbers when blank memos are skipped. For example, index 4 with
                                // memo ABC prints 5 : ABC.
                                tb.Text = (center + 1) + " : " + m_CommonData.signalGFLAG_G[center].strMemo;
                                print.Children.Add(tb);
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                count++;
                            }
                            center++;
                            // Reaching D_GFLG_NUM forces count to 40, closing a partial last page
                            // the same way as in the program section.
                            if (center >= Common.D_GFLG_NUM)
                            {
                                count = 40;
                                break;
                            }

                        } while (count < 40);
                        // A page is added once 40 memos are collected, or at the end when at least
                        // one memo was found. A subsection with no memos adds nothing, not even
                        // its title.
                        if (count >= 40 && print.Children.Count > 0)
                        {
                            Viewbox vbox = new Viewbox();
                            vbox.Child = print;
                            vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                            vbox.Width = 1000;
                            TextBlock tb = new TextBlock();
                            if (bReizo)
                            {
                                // The GFLAG memo title is shown only on the first page of this
                                // subsection; the other memo subsections use their own resource
                                // keys.
                                tb.Text = this.FindResource("【GFLAGメモ】").ToString();
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                bReizo = false;
                            }

                            System.Windows.Controls.DockPanel dockP = new DockPanel();
                            dockP.Height = 700;
                            dockP.Children.Add(PrintingHedder_Makeed(iReizo, "CalteVia"));
                            dockP.Children.Add(tb);
                            DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);

                            // Memo pages have no ProgramHedder; the grid sits directly under the
                            // title.
                            dockP.Children.Add(vbox);
                            DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(PrintingHudder_Makeed());
                            dockP.LastChildFill = false;
                            fp.Children.Add(dockP);

                            fp.Width = 1122.24;
                            fp.Height = 793.92;

                            PageContent pc = new PageContent();
                            pc.Child = fp;

                            mainDoc.Pages.Add(pc);
                            iReizo++;
                            count = 0;
                        }
                    } while (center < Common.D_GFLG_NUM);

                    //CalteVia-IO
                    center = 0;
                    // Common OUT memos: the same paging over signalOUT_G up to D_CalteVia_OUT_NUM,
                    // with its own title after bReizo is reset.
                    count = 0;
                    bReizo = true;
                    do
                    {
                        FixedPage fp = new FixedPage();
                        fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                        //print
                        UniformGrid print = new UniformGrid();
                        print.Width = 1300;
                        print.Columns = 4;
                        print.HorizontalAlignment = HorizontalAlignment.Stretch;
                        do
                        {
                            // Only entries with a memo are counted toward the 40 per page. For
                            // example, with memos on outputs 3 and 10 only, one page shows 3 : …
                            // and 10 : ….
                            if (m_CommonData.signalOUT_G[center].strMemo != "")
                            {
                                TextBlock tb = new TextBlock();
                                tb.Text = (center + 1) + " : " + m_CommonData.signalOUT_G[center].strMemo;
                                print.Children.Add(tb);
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                count++;
                            }
                            center++;
                            if (center >= Common.D_CalteVia_OUT_NUM)
                            {
                                count = 40;
                                break;
                            }

                        } while (count < 40);
                        // At the end of signalOUT_G the forced count closes the last page if it
                        // holds at least one memo.
                        if (count >= 40 && print.Children.Count > 0)
                        {
                            Viewbox vbox = new Viewbox();
                            vbox.Child = print;
                            vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                            vbox.Width = 1000;
                            TextBlock tb = new TextBlock();
                            if (bReizo)
                            {
                                tb.Text = this.FindResource("【OUTメモ】").ToString();
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                bReizo = false;
                            }

                            System.Windows.Controls.DockPanel dockP = new DockPanel();
                            dockP.Height = 700;
                            dockP.Children.Add(PrintingHedder_Makeed(iReizo, "CalteVia"));
                            dockP.Children.Add(tb);
                            DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(vbox);
                            DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(PrintingHudder_Makeed());
                            dockP.LastChildFill = false;
                            fp.Children.Add(dockP);

                            fp.Width = 1122.24;
                            fp.Height = 793.92;

                            PageContent pc = new PageContent();
                            pc.Child = fp;

                            mainDoc.Pages.Add(pc);
                            iReizo++;
                            count = 0;
                        }
                    } while (center < Common.D_CalteVia_OUT_NUM);

                    // Common Ether memos over signalEther_G, bounded by D_ETHER_NUM, with the
                    // 【Etherメモ】 title.
                    center = 0;
                    count = 0;
                    bReizo = true;
                    do
                    {
                        FixedPage fp = new FixedPage();
                        fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                        //print
                        UniformGrid print = new UniformGrid();
                        print.Width = 1300;
                        print.Columns = 4;
                        print.HorizontalAlignment = HorizontalAlignment.Stretch;
                        do
                        {
                            // The index is checked against D_ETHER_NUM only after the element has
                            // been read, so signalEther_G must hold at least D_ETHER_NUM entries.
                            if (m_CommonData.signalEther_G[center].strMemo != "")
                            {
                                TextBlock tb = new TextBlock();
                                tb.Text = (center + 1) + " : " + m_CommonData.signalEther_G[center].strMemo;
                                print.Children.Add(tb);
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                count++;
                            }
                            center++;
                            if (center >= Common.D_ETHER_NUM)
                            {
                                count = 40;
                                break;
                            }

                        } while (count < 40);
                        // Same rule as the other memo subsections: a page is kept when 40 memos
                        // fill it or the end is reached with some memos collected.
                        if (count >= 40 && print.Children.Count > 0)
                        {
                            Viewbox vbox = new Viewbox();
                            vbox.Child = print;
                            vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                            vbox.Width = 1000;
                            TextBlock tb = new TextBlock();
                            if (bReizo)
                            {
                                tb.Text = this.FindResource("【Etherメモ】").ToString();
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                bReizo = false;
                            }

                            System.Windows.Controls.DockPanel dockP = new DockPanel();
                            dockP.Height = 700;
                            dockP.Children.Add(PrintingHedder_Makeed(iReizo, "CalteVia"));
                            dockP.Children.Add(tb);
                            DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(vbox);
                            DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(PrintingHudder_Makeed());
                            dockP.LastChildFill = false;
                            fp.Children.Add(dockP);

                            fp.Width = 1122.24;
                            fp.Height = 793.92;

                            PageContent pc = new PageContent();
                            pc.Child = fp;

                            mainDoc.Pages.Add(pc);
                            iReizo++;
                            count = 0;
                        }
                    } while (center < Common.D_ETHER_NUM);

                    // Common TP memos over signalTP_G, bounded by D_TP_NUM, with the 【TPメモ】 title.
                    center = 0;
                    count = 0;
                    bReizo = true;
                    do
                    {
                        FixedPage fp = new FixedPage();
                        fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                        //print
                        UniformGrid print = new UniformGrid();
                        print.Width = 1300;
                        print.Columns = 4;
                        print.HorizontalAlignment = HorizontalAlignment.Stretch;
                        do
                        {
                            // Blank TP memos are skipped, so the numbers on a page need not be
                            // consecutive.
                            if (m_CommonData.signalTP_G[center].strMemo != "")
                            {
                                TextBlock tb = new TextBlock();
                                tb.Text = (center + 1) + " : " + m_CommonData.signalTP_G[center].strMemo;
                                print.Children.Add(tb);
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                count++;
                            }
                            center++;
                            if (center >= Common.D_TP_NUM)
                            {
                                count = 40;
                                break;
                            }

                        } while (count < 40);
                        // The TP subsection adds pages only when it has memos, and they carry the
                        // running page number from the earlier sections.
                        if (count >= 40 && print.Children.Count > 0)
                        {
                            Viewbox vbox = new Viewbox();
                            vbox.Child = print;
                            vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                            vbox.Width = 1000;
                            TextBlock tb = new TextBlock();
                            if (bReizo)
                            {
                                tb.Text = this.FindResource("【TPメモ】").ToString();
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                bReizo = false;
                            }

                            System.Windows.Controls.DockPanel dockP = new DockPanel();
                            dockP.Height = 700;
                            dockP.Children.Add(PrintingHedder_Makeed(iReizo, "CalteVia"));
                            dockP.Children.Add(tb);
                            DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(vbox);
                            DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(PrintingHudder_Makeed());
                            dockP.LastChildFill = false;
                            fp.Children.Add(dockP);

                            fp.Width = 1122.24;
                            fp.Height = 793.92;

                            PageContent pc = new PageContent();
                            pc.Child = fp;

                            mainDoc.Pages.Add(pc);
                            iReizo++;
                            count = 0;
                        }
                    } while (center < Common.D_TP_NUM);

                    // Memos of the common new multi-selection entries, read from signalNewMulti_G
                    // up to D_NEW_BIT_NUM.
                    center = 0;
                    count = 0;
                    bReizo = true;
                    do
                    {
                        FixedPage fp = new FixedPage();
                        fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                        //print
                        UniformGrid print = new UniformGrid();
                        print.Width = 1300;
                        print.Columns = 4;
                        print.HorizontalAlignment = HorizontalAlignment.Stretch;
                        do
                        {
                            // The label number is the entry's 1-based position in
                            // signalNewMulti_G, matching the numbers printed in the
                            // multi-selection section further down.
                            if (m_CommonData.signalNewMulti_G[center].strMemo != "")
                            {
                                TextBlock tb = new TextBlock();
                                tb.Text = (center + 1) + " : " + m_CommonData.signalNewMulti_G[center].strMemo;
                                print.Children.Add(tb);
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                count++;
                            }
                            center++;
                            if (center >= Common.D_NEW_BIT_NUM)
                            {
                                count = 40;
                                break;
                            }

                        } while (count < 40);
                        // A page is kept only when it holds at least one new multi-selection memo.
                        if (count >= 40 && print.Children.Count > 0)
                        {
                            Viewbox vbox = new Viewbox();
                            vbox.Child = print;
                            vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                            vbox.Width = 1000;
                            TextBlock tb = new TextBlock();
                            if (bReizo)
                            {
                                tb.Text = this.FindResource("【新複数選択メモ】").ToString();
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                bReizo = false;
                            }

                            System.Windows.Controls.DockPanel dockP = new DockPanel();
                            dockP.Height = 700;
                            dockP.Children.Add(PrintingHedder_Makeed(iReizo, "CalteVia"));
                            dockP.Children.Add(tb);
                            DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(vbox);
                            DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(PrintingHudder_Makeed());
                            dockP.LastChildFill = false;
                            fp.Children.Add(dockP);

                            fp.Width = 1122.24;
                            fp.Height = 793.92;

                            PageContent pc = new PageContent();
                            pc.Child = fp;

                            mainDoc.Pages.Add(pc);
                            iReizo++;
                            count = 0;
                        }
                    } while (center < Common.D_NEW_BIT_NUM);

                    // Memos of the common old multi-selection entries, read from signalOldMulti_G
                    // up to D_BIT_NUM.
                    center = 0;
                    count = 0;
                    bReizo = true;
                    do
                    {
                        FixedPage fp = new FixedPage();
                        fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                        //print
                        UniformGrid print = new UniformGrid();
                        print.Width = 1300;
                        print.Columns = 4;
                        print.HorizontalAlignment = HorizontalAlignment.Stretch;
                        do
                        {
                            // An old multi-selection entry with an empty memo is left off the page
                            // entirely.
                            if (m_CommonData.signalOldMulti_G[center].strMemo != "")
                            {
                                TextBlock tb = new TextBlock();
                                tb.Text = (center + 1) + " : " + m_CommonData.signalOldMulti_G[center].strMemo;
                                print.Children.Add(tb);
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                count++;
                            }
                            center++;
                            if (center >= Common.D_BIT_NUM)
                            {
                                count = 40;
                                break;
                            }

                        } while (count < 40);
                        // The last common memo subsection. Its pages still carry the CalteVia
                        // label; the per-ID memos follow.
                        if (count >= 40 && print.Children.Count > 0)
                        {
                            Viewbox vbox = new Viewbox();
                            vbox.Child = print;
                            vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                            vbox.Width = 1000;
                            TextBlock tb = new TextBlock();
                            if (bReizo)
                            {
                                tb.Text = this.FindResource("【旧複数選択メモ】").ToString();
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                bReizo = false;
                            }

                            System.Windows.Controls.DockPanel dockP = new DockPanel();
                            dockP.Height = 700;
                            dockP.Children.Add(PrintingHedder_Makeed(iReizo, "CalteVia"));
                            dockP.Children.Add(tb);
                            DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(vbox);
                            DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(PrintingHudder_Makeed());
                            dockP.LastChildFill = false;
                            fp.Children.Add(dockP);

                            fp.Width = 1122.24;
                            fp.Height = 793.92;

                            PageContent pc = new PageContent();
                            pc.Child = fp;

                            mainDoc.Pages.Add(pc);
                            iReizo++;
                            count = 0;
                        }
                    } while (center < Common.D_BIT_NUM);

                    // Per-ID memos. For each ID whose Pro is nonzero, five subsections follow in
                    // order: IN, OUT, FLAG, new multi-selection and old multi-selection, each with
                    // its own title and the ID label.
                    for (int iFl = 0; iFl < Common.D_N1_NUM; iFl++)
                    {
                        if (Common.simMenu.EnableControll[iFl + 1].Pro != 0)
                        {
                            center = 0;
                            count = 0;
                            // Reset for every subsection of every ID, so each ID's IN pages show
                            // the 【INメモ】 title again.
                            bReizo = true;
                            do
                            {
                                FixedPage fp = new FixedPage();
                                fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                //print
                                UniformGrid print = new UniformGrid();
                                print.Width = 1300;
                                print.Columns = 4;
                                print.HorizontalAlignment = HorizontalAlignment.Stretch;
                                do
                                {
                                    // signalIN_N is jagged, indexed [ID][item]; each ID's row must
                                    // hold at least D_N1_IN_NUM entries for this loop.
                                    if (m_CommonData.signalIN_N[iFl][center].strMemo != "")
                                    {
                                        TextBlock tb = new TextBlock();
                                        tb.Text = (center + 1) + " : " + m_CommonData.signalIN_N[iFl][center].strMemo;
                                        print.Children.Add(tb);

                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                        count++;
                                    }
                                    center++;
                                    // Reaching D_N1_IN_NUM forces count to 40 so a partial last
                                    // page is kept when it has memos.
                                    if (center >= Common.D_N1_IN_NUM)
                                    {
                                        count = 40;
                                        break;
                                    }

                                } while (count < 40);
                                if (count >= 40 && print.Children.Count > 0)
                                {
                                    Viewbox vbox = new Viewbox();
                                    vbox.Child = print;
                                    vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                                    vbox.Width = 1000;
                                    TextBlock tb = new TextBlock();
                                    if (bReizo)
                                    {
                                        tb.Text = this.FindResource("【INメモ】").ToString();
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                        bReizo = false;
                                    }

                                    System.Windows.Controls.DockPanel dockP = new DockPanel();
                                    dockP.Height = 700;
                                    // Per-ID memo pages pass ID. plus the one-based ID number,
                                    // e.g. ID.2 for iFl 1.
                                    dockP.Children.Add(PrintingHedder_Makeed(iReizo, "ID." + (iFl + 1)));
                                    dockP.Children.Add(tb);
                                    DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(vbox);
                                    DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(PrintingHudder_Makeed());
                                    dockP.LastChildFill = false;
                                    fp.Children.Add(dockP);

                                    fp.Width = 1122.24;
                                    fp.Height = 793.92;

                                    PageContent pc = new PageContent();
                                    pc.Child = fp;

                                    mainDoc.Pages.Add(pc);
                                    iReizo++;
                                    count = 0;
                                }
                            } while (center < Common.D_N1_IN_NUM);

                            // Per-ID OUT memos over signalOUT_N[iFl] up to D_N1_OUT_NUM. They
                            // reuse the 【OUTメモ】 title key of the common OUT memos.
                            center = 0;
                            count = 0;
                            bReizo = true;
                            do
                            {
                                FixedPage fp = new FixedPage();
                                fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                //print
                                UniformGrid print = new UniformGrid();
                                print.Width = 1300;
                                print.Columns = 4;
                                print.HorizontalAlignment = HorizontalAlignment.Stretch;
                                do
                                {
                                    // Only outputs of this ID that have a memo are counted toward
                                    // the 40-entry page.
                                    if (m_CommonData.signalOUT_N[iFl][center].strMemo != "")
                                    {
                                        TextBlock tb = new TextBlock();
                                        tb.Text = (center + 1) + " : " + m_CommonData.signalOUT_N[iFl][center].strMemo;
                                        print.Children.Add(tb);
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                        count++;
                                    }
                                    center++;
                                    if (center >= Common.D_N1_OUT_NUM)
                                    {
                                        count = 40;
                                        break;
                                    }

                                } while (count < 40);
                                // A page is added when 40 OUT memos are collected or the end is
                                // reached with at least one.
                                if (count >= 40 && print.Children.Count > 0)
                                {
                                    Viewbox vbox = new Viewbox();
                                    vbox.Child = print;
                                    vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                                    vbox.Width = 1000;
                                    TextBlock tb = new TextBlock();
                                    if (bReizo)
                                    {
                                        tb.Text = this.FindResource("【OUTメモ】").ToString();
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                        bReizo = false;
                                    }

                                    System.Windows.Controls.DockPanel dockP = new DockPanel();
                                    dockP.Height = 700;
                                    dockP.Children.Add(PrintingHedder_Makeed(iReizo, "ID." + (iFl + 1)));
                                    dockP.Children.Add(tb);
                                    DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(vbox);
                                    DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(PrintingHudder_Makeed());
                                    dockP.LastChildFill = false;
                                    fp.Children.Add(dockP);

                                    fp.Width = 1122.24;
                                    fp.Height = 793.92;

                                    PageContent pc = new PageContent();
                                    pc.Child = fp;

                                    mainDoc.Pages.Add(pc);
                                    iReizo++;
                                    count = 0;
                                }
                            } while (center < Common.D_N1_OUT_NUM);

                            // Per-ID FLAG memos over signalFLAG_N[iFl] up to D_N1_FLG_NUM.
                            center = 0;
                            count = 0;
                            bReizo = true;
                            do
                            {
                                FixedPage fp = new FixedPage();
                                fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                //print
                                UniformGrid print = new UniformGrid();
                                print.Width = 1300;
                                print.Columns = 4;
                                print.HorizontalAlignment = HorizontalAlignment.Stretch;
                                do
                                {
                                    // FLAG memos follow the same empty-string rule as every other
                                    // memo subsection.
                                    if (m_CommonData.signalFLAG_N[iFl][center].strMemo != "")
                                    {
                                        TextBlock tb = new TextBlock();
                                        tb.Text = (center + 1) + " : " + m_CommonData.signalFLAG_N[iFl][center].strMemo;
                                        print.Children.Add(tb);
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                        count++;
                                    }
                                    center++;
                                    if (center >= Common.D_N1_FLG_NUM)
                                    {
                                        count = 40;
                                        break;
                                    }

                                } while (count < 40);
                                // This ID's FLAG memo pages go after its OUT memo pages, and the
                                // page number keeps counting.
                                if (count >= 40 && print.Children.Count > 0)
                                {
                                    Viewbox vbox = new Viewbox();
                                    vbox.Child = print;
                                    vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                                    vbox.Width = 1000;
                                    TextBlock tb = new TextBlock();
                                    if (bReizo)
                                    {
                                        tb.Text = this.FindResource("【FLAGメモ】").ToString();
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                        bReizo = false;
                                    }

                                    System.Windows.Controls.DockPanel dockP = new DockPanel();
                                    dockP.Height = 700;
                                    dockP.Children.Add(PrintingHedder_Makeed(iReizo, "ID." + (iFl + 1)));
                                    dockP.Children.Add(tb);
                                    DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(vbox);
                                    DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(PrintingHudder_Makeed());
                                    dockP.LastChildFill = false;
                                    fp.Children.Add(dockP);

                                    fp.Width = 1122.24;
                                    fp.Height = 793.92;

                                    PageContent pc = new PageContent();
                                    pc.Child = fp;

                                    mainDoc.Pages.Add(pc);
                                    iReizo++;
                                    count = 0;
                                }
                            } while (center < Common.D_N1_FLG_NUM);

                            // Per-ID new multi-selection memos over signalNewMulti_N[iFl] up to
                            // D_N1_NEW_BIT_NUM.
                            center = 0;
                            count = 0;
                            bReizo = true;
                            do
                            {
                                FixedPage fp = new FixedPage();
                                fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                //print
                                UniformGrid print = new UniformGrid();
                                print.Width = 1300;
                                print.Columns = 4;
                                print.HorizontalAlignment = HorizontalAlignment.Stretch;
                                do
                                {
                                    // Entries with no memo are skipped here as well, so an ID
                                    // without new multi-selection memos adds no page.
                                    if (m_CommonData.signalNewMulti_N[iFl][center].strMemo != "")
                                    {
                                        TextBlock tb = new TextBlock();
                                        tb.Text = (center + 1) + " : " + m_CommonData.signalNewMulti_N[iFl][center].strMemo;
                                        print.Children.Add(tb);
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                        count++;
                                    }
                                    center++;
                                    if (center >= Common.D_N1_NEW_BIT_NUM)
                                    {
                                        count = 40;
                                        break;
                                    }

                                } while (count < 40);
                                // The page is kept when 40 memos fill it or the range ends with
                                // some collected.
                                if (count >= 40 && print.Children.Count > 0)
                                {
                                    Viewbox vbox = new Viewbox();
                                    vbox.Child = print;
                                    vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                                    vbox.Width = 1000;
                                    TextBlock tb = new TextBlock();
                                    if (bReizo)
                                    {
                                        tb.Text = this.FindResource("【新複数選択メモ】").ToString();
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                        bReizo = false;
                                    }

                                    System.Windows.Controls.DockPanel dockP = new DockPanel();
                                    dockP.Height = 700;
                                    dockP.Children.Add(PrintingHedder_Makeed(iReizo, "ID." + (iFl + 1)));
                                    dockP.Children.Add(tb);
                                    DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(vbox);
                                    DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(PrintingHudder_Makeed());
                                    dockP.LastChildFill = false;
                                    fp.Children.Add(dockP);

                                    fp.Width = 1122.24;
                                    fp.Height = 793.92;

                                    PageContent pc = new PageContent();
                                    pc.Child = fp;

                                    mainDoc.Pages.Add(pc);
                                    iReizo++;
                                    count = 0;
                                }
                            } while (center < Common.D_N1_NEW_BIT_NUM);

                            // Per-ID old multi-selection memos over signalOldMulti_N[iFl] up to
                            // D_N1_BIT_NUM, the last memo subsection for each ID.
                            center = 0;
                            count = 0;
                            bReizo = true;
                            do
                            {
                                FixedPage fp = new FixedPage();
                                fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                //print
                                UniformGrid print = new UniformGrid();
                                print.Width = 1300;
                                print.Columns = 4;
                                print.HorizontalAlignment = HorizontalAlignment.Stretch;
                                do
                                {
                                    // Numbering is again the 1-based position, e.g. index 0 prints
                                    // 1 : followed by the memo.
                                    if (m_CommonData.signalOldMulti_N[iFl][center].strMemo != "")
                                    {
                                        TextBlock tb = new TextBlock();
                                        tb.Text = (center + 1) + " : " + m_CommonData.signalOldMulti_N[iFl][center].strMemo;
                                        print.Children.Add(tb);
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                        count++;
                                    }
                                    center++;
                                    if (center >= Common.D_N1_BIT_NUM)
                                    {
                                        count = 40;
                                        break;
                                    }

                                } while (count < 40);
                                // After this subsection the loop moves to the next ID; disabled
                                // IDs are skipped by the Pro check above.
                                if (count >= 40 && print.Children.Count > 0)
                                {
                                    Viewbox vbox = new Viewbox();
                                    vbox.Child = print;
                                    vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                                    vbox.Width = 1000;
                                    TextBlock tb = new TextBlock();
                                    if (bReizo)
                                    {
                                        tb.Text = this.FindResource("【旧複数選択メモ】").ToString();
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                        bReizo = false;
                                    }

                                    System.Windows.Controls.DockPanel dockP = new DockPanel();
                                    dockP.Height = 700;
                                    dockP.Children.Add(PrintingHedder_Makeed(iReizo, "ID." + (iFl + 1)));
                                    dockP.Children.Add(tb);
                                    DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(vbox);
                                    DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(PrintingHudder_Makeed());
                                    dockP.LastChildFill = false;
                                    fp.Children.Add(dockP);

                                    fp.Width = 1122.24;
                                    fp.Height = 793.92;

                                    PageContent pc = new PageContent();
                                    pc.Child = fp;

                                    mainDoc.Pages.Add(pc);
                                    iReizo++;
                                    count = 0;
                                }
                            } while (center < Common.D_N1_BIT_NUM);
                        }
                    }
                } //コメント印刷

                // Parameter section, chosen by the third check box. It adds one page for the
                // common parameters and one page for each enabled ID, with no paging.
                if (Common._class.WinComu_cbox3_Check) //パラメータ印刷
                {
                    center = 0;
                    count = 0;
                    bReizo = true;

                    // Without an outer loop, the whole parameter view goes on a single page. The
                    // Viewbox scales it to fit the space in the panel, so a large view shrinks
                    // instead of continuing on a second page.
                    FixedPage fp = new FixedPage();
                    fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                    //print
                    UniformGrid print = new UniformGrid();
                    print.Width = 1300;
                    print.Columns = 1;
                    print.HorizontalAlignment = HorizontalAlignment.Stretch;

                    // No DataContext is assigned to Parameta_G here; only resources and margin are
                    // set before it is placed in the grid.
                    Parameta_G g3 = new Parameta_G();
                    g3.Resources = this.Resources;
                    g3.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                    print.Children.Add(g3);
                    Viewbox vbox = new Viewbox();
                    vbox.Child = print;
                    vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                    vbox.Width = 1000;
                    TextBlock tb = new TextBlock();
                    if (bReizo)
                    {
                        tb.Text = this.FindResource("【パラメータ】").ToString();
                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                        bReizo = false;
                    }

                    System.Windows.Controls.DockPanel dockP = new DockPanel();
                    dockP.Height = 700;
                    // The common parameter page uses the CalteVia label and the current page
                    // number like the other common pages.
                    dockP.Children.Add(PrintingHedder_Makeed(iReizo, "CalteVia"));
                    dockP.Children.Add(tb);
                    DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                    dockP.Children.Add(vbox);
                    DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                    dockP.Children.Add(PrintingHudder_Makeed());
                    dockP.LastChildFill = false;
                    fp.Children.Add(dockP);
                    fp.Width = 1122.24;
                    fp.Height = 793.92;
                    PageContent pc = new PageContent();
                    pc.Child = fp;
                    mainDoc.Pages.Add(pc);
                    iReizo++;
                    count = 0;

                    // One parameter page per enabled ID. The fp, print, vbox, tb, dockP and pc
                    // variables from the common page are reassigned rather than declared again.
                    for (int iFl = 0; iFl < Common.D_N1_NUM; iFl++)
                    {
                        if (Common.simMenu.EnableControll[iFl + 1].Pro != 0)
                        {
                            center = 0;
                            count = 0;
                            // bReizo is reset for each ID, so every per-ID parameter page shows
                            // the 【パラメータ】 title.
                            bReizo = true;
                            fp = new FixedPage();
                            fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                            //print
                            print = new UniformGrid();
                            print.Width = 1300;
                            print.Columns = 1;
                            print.HorizontalAlignment = HorizontalAlignment.Stretch;

                            Parameta_N g4 = new Parameta_N();
                            // Bind_This receives the zero-based ID index before the control gets
                            // its resources and is placed on the page.
                            g4.Bind_This(iFl);
                            g4.Resources = this.Resources;
                            g4.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                            print.Children.Add(g4);
                            vbox = new Viewbox();
                            vbox.Child = print;
                            vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                            vbox.Width = 1000;
                            tb = new TextBlock();
                            if (bReizo)
                            {
                                tb.Text = this.FindResource("【パラメータ】").ToString();
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                bReizo = false;
                            }

                            dockP = new DockPanel();
                            dockP.Height = 700;
                            // The per-ID parameter page is labelled ID. plus the one-based number,
                            // e.g. iFl 0 gives ID.1.
                            dockP.Children.Add(PrintingHedder_Makeed(iReizo, "ID." + (iFl + 1)));
                            dockP.Children.Add(tb);
                            DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(vbox);
                            DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(PrintingHudder_Makeed());
                            dockP.LastChildFill = false;
                            fp.Children.Add(dockP);

                            fp.Width = 1122.24;
                            fp.Height = 793.92;

                            pc = new PageContent();
                            pc.Child = fp;

                            // Every enabled ID adds exactly one parameter page, each getting the
                            // next page number.
                            mainDoc.Pages.Add(pc);
                            iReizo++;
                            count = 0;
                        }
                    }
                } //パラメータ印刷
                // Multi-selection section, chosen by the fourth check box. It covers new and old
                // multi-selections, first common and then per enabled ID, with at most three
                // entries per single-column page.
                if (Common._class.WinComu_cbox4_Check) //複数選択印刷
                {
                    center = 0;
                    count = 0;
                    bReizo = true;
                    do
                    {
                        FixedPage fp = new FixedPage();
                        fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                        //print
                        UniformGrid print = new UniformGrid();
                        print.Width = 1300;
                        print.Columns = 1;
                        print.HorizontalAlignment = HorizontalAlignment.Stretch;

                        // Each entry becomes one horizontal row: a label with its number and
                        // combine mode, followed by a 1100-wide stack of wrap panels listing the
                        // selected items.
                        do
                        {
                            StackPanel sp = new StackPanel();
                            TextBlock tb2 = new TextBlock();
                            string stand = "";
                            // AndOr equal to 1 takes the text of resource さらに; any other value
                            // takes または.
                            if (m_CommonData.selectData_G.newMultiData[center].AndOr == 1)
                            {
                                stand = this.FindResource("さらに").ToString();
                            }
                            else
                            {
                                stand = this.FindResource("または").ToString();
                            }
                            // Label format: 1-based number, the combine text in full-width
                            // parentheses, then a colon. For example, index 0 with AndOr 1 gives
                            // 1（ さらに's text ）  : .
                            tb2.Text = (center + 1) + "（ " + stand + " ）  : ";
                            sp.Orientation = Orientation.Horizontal;

                            sp.Children.Add(tb2);

                            StackPanel spIN = new StackPanel();
                            spIN.Width = 1100;

                            WrapPanel wpGFLAG = new WrapPanel();
                            WrapPanel wpIN = new WrapPanel();
                            WrapPanel wpOUT = new WrapPanel();
                            WrapPanel wpFLAG = new WrapPanel();

                            // A GFLAG item is listed when its check string is exactly "1"; other
                            // values, including "0" and empty, are skipped.
                            for (int i = 0; i < Common.D_GFLG_NUM; i++)
                            {
                                if (m_CommonData.selectData_G.newMultiData[center].GFLAG_Data[i].check == "1")
                                {
                                    TextBlock tb = new TextBlock();
                                    string strONOFF = "";

                                    // onoff equal to OUTPUT_FLAG_ON prints ON; any other value
                                    // prints OFF.
                                    if (m_CommonData.selectData_G.newMultiData[center].GFLAG_Data[i].onoff == (int)Common.OUTPUT_FLAG.OUTPUT_FLAG_ON)
                                    {
                                        strONOFF = "ON";
                                    }
                                    else
                                    {
                                        strONOFF = "OFF";
                                    }
                                    // The displayed name comes from signalGFLAG_G at the same
                                    // index, so the names and the selection data must be indexed
                                    // alike.
                                    tb.Text = m_CommonData.signalGFLAG_G[i].strName + " " + strONOFF;

                                    tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                    wpGFLAG.Children.Add(tb);
                                }
                            }

                            // The common new multi-selection data also holds per-ID IN, OUT and
                            // FLAG selections, indexed [ID][item]. All D_N1_NUM IDs are walked
                            // here without checking EnableControll.
                            for (int iFl = 0; iFl < Common.D_N1_NUM; iFl++)
                            {
                                for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                                {
                                    if (m_CommonData.selectData_G.newMultiData[center].IN_Data[iFl][i].check == "1")
                                    {
                                        TextBlock tb = new TextBlock();
                                        string strONOFF = "";

                                        if (m_CommonData.selectData_G.newMultiData[center].IN_Data[iFl][i].onoff == (int)Common.OUTPUT_FLAG.OUTPUT_FLAG_ON)
                                        {
                                            strONOFF = "ON";
                                        }
                                        else
                                        {
                                            strONOFF = "OFF";
                                        }
                                        // IN item names come from signalIN_N for the same ID and
                                        // index, followed by ON or OFF.
                                        tb.Text = m_CommonData.signalIN_N[iFl][i].strName + " " + strONOFF;

                                        tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                        wpIN.Children.Add(tb);
                                    }
                                }
                                for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                                {
                                    if (m_CommonData.selectData_G.newMultiData[center].OUT_Data[iFl][i].check == "1")
                                    {
                                        TextBlock tb = new TextBlock();
                                        string strONOFF = "";

                                        if (m_CommonData.selectData_G.newMultiData[center].OUT_Data[iFl][i].onoff == (int)Common.OUTPUT_FLAG.OUTPUT_FLAG_ON)
                                        {
                                            strONOFF = "ON";
                                        }
                                        else
                                        {
                                            strONOFF = "OFF";
                                        }
                                        // OUT items are shown as the output's name from
                                        // signalOUT_N plus ON or OFF.
                                        tb.Text = m_CommonData.signalOUT_N[iFl][i].strName + " " + strONOFF;

                                        tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                        wpGFLAG.Children.Add(tb);
                                    }
                                }
                                for (int iFG = 0; iFG < Common.D_N1_FLG_NUM; iFG++)
                                {
                                    if (m_CommonData.selectData_G.newMultiData[center].FLAG_Data[iFl][iFG].check == "1")
                                    {
                                        TextBlock tb = new TextBlock();
                                        string strONOFF = "";

                                        if (m_CommonData.selectData_G.newMultiData[center].FLAG_Data[iFl][iFG].onoff == (int)Common.OUTPUT_FLAG.OUTPUT_FLAG_ON)
                                        {
                                            strONOFF = "ON";
                                        }
                                        else
                                        {
                                            strONOFF = "OFF";
                                        }
                                        // FLAG items use signalFLAG_N names indexed [ID][flag],
                                        // again followed by ON or OFF.
                                        tb.Text = m_CommonData.signalFLAG_N[iFl][iFG].strName + " " + strONOFF;

                                        tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                        wpGFLAG.Children.Add(tb);
                                    }
                                }
                            }

                            // Each selected item lands in either wpGFLAG or wpIN, so this test
                            // passes when at least one item is selected. Entries with nothing
                            // selected use no slot among the three per page.
                            if (wpGFLAG.Children.Count > 0 || wpIN.Children.Count > 0)
                            {
                                spIN.Children.Add(wpGFLAG);
                                spIN.Children.Add(wpIN);
                                spIN.Children.Add(wpOUT);
                                spIN.Children.Add(wpFLAG);

                                sp.Children.Add(spIN);

                                // The row margin repeats the page margins around each entry,
                                // giving the three entries of a page visible spacing.
                                sp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                print.Children.Add(sp);

                                count++;
                            }

                            center++;
                            // Reaching D_NEW_BIT_NUM forces count to 3 and leaves the loop so the
                            // last page is closed.
                            if (center >= Common.D_NEW_BIT_NUM)
                            {
                                count = 3;
                                break;
                            }
                        } while (count < 3);
                        // The page is added once count reaches 3, by three printed entries or by
                        // the forced end of the range.
                        if (count >= 3)
                        {
                            Viewbox vbox = new Viewbox();
                            vbox.Child = print;
                            vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                            vbox.Width = 1000;
                            TextBlock tb = new TextBlock();
                            if (bReizo)
                            {
                                tb.Text = this.FindResource("【新複数選択】").ToString();
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                bReizo = false;
                            }

                            System.Windows.Controls.DockPanel dockP = new DockPanel();
                            dockP.Height = 700;
                            // Common multi-selection pages carry the CalteVia label and the
                            // running page number.
                            dockP.Children.Add(PrintingHedder_Makeed(iReizo, "CalteVia"));
                            dockP.Children.Add(tb);
                            DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(vbox);
                            DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(PrintingHudder_Makeed());
                            dockP.LastChildFill = false;
                            fp.Children.Add(dockP);

                            fp.Width = 1122.24;
                            fp.Height = 793.92;

                            PageContent pc = new PageContent();
                            pc.Child = fp;

                            mainDoc.Pages.Add(pc);
                            iReizo++;
                            count = 0;
                        }
                    } while (center < Common.D_NEW_BIT_NUM);

                    // Common old multi-selection entries over oldMultiData up to D_BIT_NUM, listed
                    // like the new ones but with names only.
                    center = 0;
                    count = 0;
                    bReizo = true;
                    do
                    {
                        FixedPage fp = new FixedPage();
                        fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                        //print
                        UniformGrid print = new UniformGrid();
                        print.Width = 1300;
                        print.Columns = 1;
                        print.HorizontalAlignment = HorizontalAlignment.Stretch;

                        do
                        {
                            StackPanel sp = new StackPanel();
                            TextBlock tb2 = new TextBlock();
                            string stand = "";
                            // The combine text is chosen from AndOr in the same way as for the new
                            // multi-selections.
                            if (m_CommonData.selectData_G.oldMultiData[center].AndOr == 1)
                            {
                                stand = this.FindResource("さらに").ToString();
                            }
                            else
                            {
                                stand = this.FindResource("または").ToString();
                            }
                            tb2.Text = (center + 1) + "（ " + stand + " ）  : ";
                            sp.Orientation = Orientation.Horizontal;

                            sp.Children.Add(tb2);

                            StackPanel spIN = new StackPanel();
                            spIN.Width = 1100;

                            WrapPanel wpGFLAG = new WrapPanel();
                            WrapPanel wpIN = new WrapPanel();
                            WrapPanel wpOUT = new WrapPanel();
                            WrapPanel wpFLAG = new WrapPanel();

                            for (int i = 0; i < Common.D_GFLG_NUM; i++)
                            {
                                if (m_CommonData.selectData_G.oldMultiData[center].GFLAG_Data[i].check == "1")
                                {
                                    TextBlock tb = new TextBlock();

                                    // Old multi-selection items print only the signal name, with
                                    // no ON or OFF state.
                                    tb.Text = m_CommonData.signalGFLAG_G[i].strName;

                                    tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                    wpGFLAG.Children.Add(tb);
                                }
                            }

                            // As in the new multi-selection pass, every ID's IN, OUT and FLAG
                            // selections are scanned, whether or not the ID is enabled.
                            for (int iFl = 0; iFl < Common.D_N1_NUM; iFl++)
                            {
                                for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                                {
                                    if (m_CommonData.selectData_G.oldMultiData[center].IN_Data[iFl][i].check == "1")
                                    {
                                        TextBlock tb = new TextBlock();
                                        tb.Text = m_CommonData.signalIN_N[iFl][i].strName;

                                        tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                        wpIN.Children.Add(tb);
                                    }
                                }
                                for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                                {
                                    if (m_CommonData.selectData_G.oldMultiData[center].OUT_Data[iFl][i].check == "1")
                                    {
                                        TextBlock tb = new TextBlock();
                                        tb.Text = m_CommonData.signalOUT_N[iFl][i].strName;

                                        tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                        wpGFLAG.Children.Add(tb);
                                    }
                                }
                                for (int iFG = 0; iFG < Common.D_N1_FLG_NUM; iFG++)
                                {
                                    if (m_CommonData.selectData_G.oldMultiData[center].FLAG_Data[iFl][iFG].check == "1")
                                    {
                                        TextBlock tb = new TextBlock();
                                        tb.Text = m_CommonData.signalFLAG_N[iFl][iFG].strName;

                                        tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                        wpGFLAG.Children.Add(tb);
                                    }
                                }
                            }

                            // An entry is printed when at least one of its items is selected,
                            // under the same test as the new multi-selections.
                            if (wpGFLAG.Children.Count > 0 || wpIN.Children.Count > 0)
                            {
                                spIN.Children.Add(wpGFLAG);
                                spIN.Children.Add(wpIN);
                                spIN.Children.Add(wpOUT);
                                spIN.Children.Add(wpFLAG);

                                sp.Children.Add(spIN);
                                sp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                print.Children.Add(sp);

                                count++;
                            }

                            center++;
                            // Reaching D_BIT_NUM forces count to 3, closing the last page.
                            if (center >= Common.D_BIT_NUM)
                            {
                                count = 3;
                                break;
                            }
                        } while (count < 3);
                        // Old multi-selection pages show the 【旧複数選択】 title on their first page.
                        if (count >= 3)
                        {
                            Viewbox vbox = new Viewbox();
                            vbox.Child = print;
                            vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                            vbox.Width = 1000;
                            TextBlock tb = new TextBlock();
                            if (bReizo)
                            {
                                tb.Text = this.FindResource("【旧複数選択】").ToString();
                                tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                bReizo = false;
                            }

                            System.Windows.Controls.DockPanel dockP = new DockPanel();
                            dockP.Height = 700;
                            dockP.Children.Add(PrintingHedder_Makeed(iReizo, "CalteVia"));
                            dockP.Children.Add(tb);
                            DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(vbox);
                            DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                            dockP.Children.Add(PrintingHudder_Makeed());
                            dockP.LastChildFill = false;
                            fp.Children.Add(dockP);

                            fp.Width = 1122.24;
                            fp.Height = 793.92;

                            PageContent pc = new PageContent();
                            pc.Child = fp;

                            mainDoc.Pages.Add(pc);
                            iReizo++;
                            count = 0;
                        }
                    } while (center < Common.D_BIT_NUM);

                    // Per-ID multi-selection pages, only for IDs whose Pro is nonzero. Each ID's
                    // new multi-selection pages come first, then its old ones.
                    for (int iFl = 0; iFl < Common.D_N1_NUM; iFl++)
                    {
                        if (Common.simMenu.EnableControll[iFl + 1].Pro != 0)
                        {
                            center = 0;
                            count = 0;
                            bReizo = true;
                            do
                            {
                                FixedPage fp = new FixedPage();
                                fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                //print
                                UniformGrid print = new UniformGrid();
                                print.Width = 1300;
                                print.Columns = 1;
                                print.HorizontalAlignment = HorizontalAlignment.Stretch;
                                do
                                {
                                    StackPanel sp = new StackPanel();
                                    TextBlock tb2 = new TextBlock();
                                    string stand = "";
                                    // selectData_N[iFl] already belongs to one ID, so its item
                                    // lists are indexed by item alone, unlike the [ID][item] lists
                                    // of the common data.
                                    if (m_CommonData.selectData_N[iFl].newMultiData[center].AndOr == 1)
                                    {
                                        stand = this.FindResource("さらに").ToString();
                                    }
                                    else
                                    {
                                        stand = this.FindResource("または").ToString();
                                    }
                                    tb2.Text = (center + 1) + "（ " + stand + " ）  : ";
                                    sp.Orientation = Orientation.Horizontal;

                                    sp.Children.Add(tb2);

                                    StackPanel spIN = new StackPanel();
                                    spIN.Width = 1100;

                                    WrapPanel wpIN = new WrapPanel();
                                    WrapPanel wpOUT = new WrapPanel();
                                    WrapPanel wpFLAG = new WrapPanel();

                                    // Selected IN items of this ID are listed with their name and
                                    // ON or OFF state.
                                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                                    {
                                        if (m_CommonData.selectData_N[iFl].newMultiData[center].IN_Data[i].check == "1")
                                        {
                                            TextBlock tb = new TextBlock();
                                            string strONOFF = "";
                                            if (m_CommonData.selectData_N[iFl].newMultiData[center].IN_Data[i].onoff == (int)Common.OUTPUT_FLAG.OUTPUT_FLAG_ON)
                                            {
                                                strONOFF = "ON";
                                            }
                                            else
                                            {
                                                strONOFF = "OFF";
                                            }
                                            tb.Text = m_CommonData.signalIN_N[iFl][i].strName + " " + strONOFF;

                                            tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                            wpIN.Children.Add(tb);
                                        }
                                    }
                                    // Selected OUT items of this ID follow the IN items in the
                                    // same wrap panel.
                                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                                    {
                                        if (m_CommonData.selectData_N[iFl].newMultiData[center].OUT_Data[i].check == "1")
                                        {
                                            TextBlock tb = new TextBlock();
                                            string strONOFF = "";
                                            if (m_CommonData.selectData_N[iFl].newMultiData[center].OUT_Data[i].onoff == (int)Common.OUTPUT_FLAG.OUTPUT_FLAG_ON)
                                            {
                                                strONOFF = "ON";
                                            }
                                            else
                                            {
                                                strONOFF = "OFF";
                                            }
                                            tb.Text = m_CommonData.signalOUT_N[iFl][i].strName + " " + strONOFF;

                                            tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                            wpIN.Children.Add(tb);
                                        }
                                    }
                                    // Selected FLAG items of this ID come last in the wrap panel.
                                    for (int iFG = 0; iFG < Common.D_N1_FLG_NUM; iFG++)
                                    {
                                        if (m_CommonData.selectData_N[iFl].newMultiData[center].FLAG_Data[iFG].check == "1")
                                        {
                                            TextBlock tb = new TextBlock();
                                            string strONOFF = "";
                                            if (m_CommonData.selectData_N[iFl].newMultiData[center].FLAG_Data[iFG].onoff == (int)Common.OUTPUT_FLAG.OUTPUT_FLAG_ON)
                                            {
                                                strONOFF = "ON";
                                            }
                                            else
                                            {
                                                strONOFF = "OFF";
                                            }
                                            tb.Text = m_CommonData.signalFLAG_N[iFl][iFG].strName + " " + strONOFF;

                                            tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                            wpIN.Children.Add(tb);
                                        }
                                    }

                                    // wpIN receives this ID's IN, OUT and FLAG items, so an entry
                                    // is printed when any of them is selected.
                                    if (wpIN.Children.Count > 0)
                                    {
                                        spIN.Children.Add(wpIN);
                                        spIN.Children.Add(wpOUT);
                                        spIN.Children.Add(wpFLAG);

                                        sp.Children.Add(spIN);
                                        sp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                        print.Children.Add(sp);

                                        count++;
                                    }

                                    center++;
                                    // Reaching D_N1_NEW_BIT_NUM forces count to 3 so the last page
                                    // is closed.
                                    if (center >= Common.D_N1_NEW_BIT_NUM)
                                    {
                                        count = 3;
                                        break;
                                    }
                                } while (count < 3);
                                if (count >= 3)
                                {
                                    Viewbox vbox = new Viewbox();
                                    vbox.Child = print;
                                    vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                                    vbox.Width = 1000;
                                    TextBlock tb = new TextBlock();
                                    if (bReizo)
                                    {
                                        tb.Text = this.FindResource("【新複数選択】").ToString();
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                        bReizo = false;
                                    }

                                    System.Windows.Controls.DockPanel dockP = new DockPanel();
                                    dockP.Height = 700;
                                    // Per-ID multi-selection pages are labelled ID. plus the
                                    // one-based number.
                                    dockP.Children.Add(PrintingHedder_Makeed(iReizo, "ID." + (iFl + 1)));
                                    dockP.Children.Add(tb);
                                    DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(vbox);
                                    DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(PrintingHudder_Makeed());
                                    dockP.LastChildFill = false;
                                    fp.Children.Add(dockP);

                                    fp.Width = 1122.24;
                                    fp.Height = 793.92;

                                    PageContent pc = new PageContent();
                                    pc.Child = fp;

                                    mainDoc.Pages.Add(pc);
                                    iReizo++;
                                    count = 0;
                                }
                            } while (center < Common.D_N1_NEW_BIT_NUM);

                            // Per-ID old multi-selections over oldMultiData up to D_N1_BIT_NUM,
                            // names only.
                            center = 0;
                            count = 0;
                            bReizo = true;
                            do
                            {
                                FixedPage fp = new FixedPage();
                                fp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);

                                //print
                                UniformGrid print = new UniformGrid();
                                print.Width = 1300;
                                print.Columns = 1;
                                print.HorizontalAlignment = HorizontalAlignment.Stretch;
                                do
                                {
                                    StackPanel sp = new StackPanel();
                                    TextBlock tb2 = new TextBlock();
                                    string stand = "";
                                    if (m_CommonData.selectData_N[iFl].oldMultiData[center].AndOr == 1)
                                    {
                                        stand = this.FindResource("さらに").ToString();
                                    }
                                    else
                                    {
                                        stand = this.FindResource("または").ToString();
                                    }
                                    tb2.Text = (center + 1) + "（ " + stand + " ）  : ";
                                    sp.Orientation = Orientation.Horizontal;

                                    sp.Children.Add(tb2);

                                    StackPanel spIN = new StackPanel();
                                    spIN.Width = 1100;

                                    WrapPanel wpIN = new WrapPanel();
                                    WrapPanel wpOUT = new WrapPanel();
                                    WrapPanel wpFLAG = new WrapPanel();

                                    for (int i = 0; i < Common.D_N1_IN_NUM; i++)
                                    {
                                        // Old per-ID items are listed by name alone when their
                                        // check string is "1".
                                        if (m_CommonData.selectData_N[iFl].oldMultiData[center].IN_Data[i].check == "1")
                                        {
                                            TextBlock tb = new TextBlock();
                                            tb.Text = m_CommonData.signalIN_N[iFl][i].strName;
                                            tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                            wpIN.Children.Add(tb);
                                        }
                                    }
                                    for (int i = 0; i < Common.D_N1_OUT_NUM; i++)
                                    {
                                        if (m_CommonData.selectData_N[iFl].oldMultiData[center].OUT_Data[i].check == "1")
                                        {
                                            TextBlock tb = new TextBlock();
                                            tb.Text = m_CommonData.signalOUT_N[iFl][i].strName;
                                            tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                            wpIN.Children.Add(tb);
                                        }
                                    }
                                    for (int iFG = 0; iFG < Common.D_N1_FLG_NUM; iFG++)
                                    {
                                        if (m_CommonData.selectData_N[iFl].oldMultiData[center].FLAG_Data[iFG].check == "1")
                                        {
                                            TextBlock tb = new TextBlock();
                                            tb.Text = m_CommonData.signalFLAG_N[iFl][iFG].strName;
                                            tb.Margin = new System.Windows.Thickness(0, 0, 15, 0);

                                            wpIN.Children.Add(tb);
                                        }
                                    }

                                    // The entry is printed when any IN, OUT or FLAG item of this
                                    // ID is selected.
                                    if (wpIN.Children.Count > 0)
                                    {
                                        spIN.Children.Add(wpIN);
                                        spIN.Children.Add(wpOUT);
                                        spIN.Children.Add(wpFLAG);

                                        sp.Children.Add(spIN);
                                        sp.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                        print.Children.Add(sp);

                                        count++;
                                    }

                                    center++;
                                    // Reaching D_N1_BIT_NUM forces count to 3, ending this ID's
                                    // old multi-selection pages.
                                    if (center >= Common.D_N1_BIT_NUM)
                                    {
                                        count = 3;
                                        break;
                                    }
                                } while (count < 3);
                                if (count >= 3)
                                {
                                    Viewbox vbox = new Viewbox();
                                    vbox.Child = print;
                                    vbox.Stretch = System.Windows.Media.Stretch.Uniform;
                                    vbox.Width = 1000;
                                    TextBlock tb = new TextBlock();
                                    if (bReizo)
                                    {
                                        tb.Text = this.FindResource("【旧複数選択】").ToString();
                                        tb.Margin = new System.Windows.Thickness(fLMarginDou, fMarginDou, fRMarginDou, fBMarginDou);
                                        bReizo = false;
                                    }

                                    System.Windows.Controls.DockPanel dockP = new DockPanel();
                                    dockP.Height = 700;
                                    // The last pages built for each ID carry its label and
                                    // continue the shared page numbering.
                                    dockP.Children.Add(PrintingHedder_Makeed(iReizo, "ID." + (iFl + 1)));
                                    dockP.Children.Add(tb);
                                    DockPanel.SetDock(tb, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(vbox);
                                    DockPanel.SetDock(vbox, System.Windows.Controls.Dock.Top);
                                    dockP.Children.Add(PrintingHudder_Makeed());
                                    dockP.LastChildFill = false;
                                    fp.Children.Add(dockP);

                                    fp.Width = 1122.24;
                                    fp.Height = 793.92;

                                    PageContent pc = new PageContent();
                                    pc.Child = fp;

                                    mainDoc.Pages.Add(pc);
                                    iReizo++;
                                    count = 0;
                                }
                            } while (center < Common.D_N1_BIT_NUM);
                        }
                    }
                } //複数選択印刷
                // Nothing is printed when no section produced a page, for example when all four
                // check boxes were cleared.
                if (mainDoc.Pages.Count != 0)
                {
                    // The print job description is NewPrj unless Common.g_FileName holds a
                    // non-empty name.
                    String iPrint = "NewPrj";
                    if (Common.g_FileName != "")
                    {
                        iPrint = Common.g_FileName;
                    }
                    // PrintDocument takes the pages through the document's paginator and sends
                    // them to the queue chosen in the dialog, under the description given.
                    dlg.PrintDocument(mainDoc.DocumentPaginator, iPrint);
                }
            }
        }
    }
}
