/*
 * Pairs a WorkerRemindType value with display text, and ToString exposes that text for anything
 * that renders items as strings.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
namespace HouseClient.WorkerRemind
{
    public class WorkerRemindTypeItem
    {

        public WorkerRemindType Type;
        public string Text;

        public WorkerRemindTypeItem(WorkerRemindType type, string text)
        {
            Type = type;
            Text = text;
        }

        /// <summary>
        /// Returns Text unchanged, so a null text passed to the constructor yields null.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }


}
