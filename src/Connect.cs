/*
 * Hooks the add-in into whichever Office application loads it. OnConnection stores the host and a
 * document-type code (0 Word, 1 Excel, 2 PowerPoint) and subscribes to that host's open event, and
 * OnDisconnection removes the same handler and drops the host. The folder and name of every
 * document opened afterwards go, with the matching code, to the shared OffiDoc_DataProvider
 * through CheckDoc. ShowDocList passes the stored host and code to Form_FileList, so it relies on
 * OnConnection having run first.
 */
using System;
using System.Windows.Forms;
using Extensibility;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace syveZo
{
  /// <summary>
  /// 插件入口：Office 通过 IDTExtensibility2 加载本插件
  /// </summary>
  public class Connect : IDTExtensibility2
  {
    private object m_pApplication = null;
    /// <summary>
    /// Stays -1 when the host is none of the three known applications, and in that case no open
    /// event is watched.
    /// </summary>
    private int m_nDocType = -1;

    /// <summary>
    /// 插件加载：记住宿主程序及其文档类型，并监视文档的打开
    /// </summary>
    public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
    {
      m_pApplication = application;

      if (application is Word.Application)
      {
        m_nDocType = 0;
        ((Word.Application)application).DocumentOpen += this.Word_DocumentOpen;
      }
      else if (application is Excel.Application)
      {
        m_nDocType = 1;
        ((Excel.Application)application).WorkbookOpen += this.Excel_WorkbookOpen;
      }
      else if (application is PowerPoint.Application)
      {
        m_nDocType = 2;
        ((PowerPoint.Application)application).PresentationOpen += this.PowerPoint_PresentationOpen;
      }
    }

    /// <summary>
    /// 插件卸载：不再监视文档的打开
    /// </summary>
    public void OnDisconnection(ext_DisconnectMode removeMode, ref Array custom)
    {
      // The same type tests as in OnConnection pick the handler, so the one that was added is the
      // one removed.
      if (m_pApplication is Word.Application)
        ((Word.Application)m_pApplication).DocumentOpen -= this.Word_DocumentOpen;
      else if (m_pApplication is Excel.Application)
        ((Excel.Application)m_pApplication).WorkbookOpen -= this.Excel_WorkbookOpen;
      else if (m_pApplication is PowerPoint.Application)
        ((PowerPoint.Application)m_pApplication).PresentationOpen -= this.PowerPoint_PresentationOpen;

      m_pApplication = null;
    }

    public void OnAddInsUpdate(ref Array custom)
    {
    }

    public void OnStartupComplete(ref Array custom)
    {
    }

    public void OnBeginShutdown(ref Array custom)
    {
    }

    private void Word_DocumentOpen(Word.Document doc)
    {
      OffiDoc_DataProvider.GetInstance().CheckDoc(doc.Path, doc.Name, 0);
    }

    private void Excel_WorkbookOpen(Excel.Workbook book)
    {
      OffiDoc_DataProvider.GetInstance().CheckDoc(book.Path, book.Name, 1);
    }

    private void PowerPoint_PresentationOpen(PowerPoint.Presentation pres)
    {
      OffiDoc_DataProvider.GetInstance().CheckDoc(pres.Path, pres.Name, 2);
    }

    /// <summary>
    /// 工具栏命令：检查试用期，然后打开文档列表窗口
    /// </summary>
    public void ShowDocList()
    {
      // When the check fails, the trial message quotes OffiDoc_DataBox.DaysOfTrialAllowed and the
      // method returns without opening the list.
      if (!OffiDoc_DataProvider.GetInstance().IsValid("2.6"))
      {
        MessageBox.Show("本软件的 " + OffiDoc_DataBox.DaysOfTrialAllowed + " 天试用期已满，不能再使用。", OffiDoc_DataBox.MsgBox_Hint, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }

      Form_FileList listForm = new Form_FileList(m_nDocType, m_pApplication);
      listForm.ShowDialog();
      // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
      listForm.Dispose();
    }
  }
}
