/*
 * Holds paging state and renders a pager bar of links carrying pageindex attributes. It shows at
 * most ten numbered pages around the current one.
 */
using System.Web;

namespace HouseClient.WebInfoExtracter.UI.Obletix
{
    public class PagerArgs
    {

        public int Offset
        {
            // One-based page to row offset. For example, page 3 with size 30 gives 60. At the
            // initial PageIndex of 0 it gives -PageSize, so ReSet or ToHtml should run first.
            get { return  (PageIndex-1) * PageSize; }
        }
        public int PageIndex;
        /// <summary>
        /// The 300 here is overwritten by the constructor, which sets 30.
        /// </summary>
        public int PageSize = 300;
        public int TotalPage ;

        public PagerArgs() {
            PageSize = 30;
            PageIndex = 0;
        
        }

        public void ReSet() {

            PageIndex = 1;
        }
        /// <summary>
        /// 分页生成
        /// </summary>
        /// <returns></returns>
        public string ToHtml()
        {

            int pageCount = TotalPage;
            int topNum = 0;
            int pageup = 0;
            int startF = 0;
            int endT = 0;
            string htmlstr = "";
            if (PageIndex < 1)
            {
                // Clamps PageIndex itself, not just a local copy, so Offset changes after
                // rendering.
                PageIndex = 1;
            }

          

            topNum = (PageIndex + 1);
            pageup = (PageIndex - 1);
            // Aims for four pages before and five after the current one, shifting the window back
            // near the end. For example, with 20 pages, page 12 gives 8..17, page 3 gives 1..10,
            // and page 18 gives 11..20.
            startF = (PageIndex + 5) > pageCount ? pageCount - 9 : PageIndex - 4;
            endT = (PageIndex < 5) ? 10 : PageIndex + 5;
          

            if (startF < 1)
            {
                startF = 1;
            }

            if (pageCount < endT)
            {
                endT = pageCount;
            }

            htmlstr = "<a><span>共" + pageCount + "页<span></a>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";

            // First and previous links appear only after page 1.
            htmlstr += (PageIndex > 1) ? "<a name=\"Pager\" pageindex=\"1\" ><span>首页</span></a>&nbsp;&nbsp;<a name=\"Pager\" href=\"#top\" pageindex=\"" + pageup + "\" ><span>上一页</span></a>" : "";

            for (int i = startF; i <= endT; i++)
            {
                htmlstr += (PageIndex != i) ? ("&nbsp;&nbsp;<a name=\"Pager\" href=\"#top\" pageindex=\"" + i + "\" ><span>" + i + "</span></a>") : "&nbsp;&nbsp;<a class=\"c linkOn\"><span>" + i + "</span></a>";
            }

            // Next and last links are omitted only when the current page equals TotalPage.
            htmlstr += (PageIndex == pageCount) ? "" : "&nbsp;&nbsp;<a name=\"Pager\" href=\"#top\" pageindex=\"" + topNum + "\" ><span>下一页</span></a>&nbsp;&nbsp;<a name=\"Pager\" href=\"#top\" pageindex=\"" + pageCount + "\" ><span>末页</span></a>";

            return htmlstr;


        }
    }
}
