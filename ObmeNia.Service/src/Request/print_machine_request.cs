/*
 * Lists the machine's installed printers as JSON, with the default printer first under an empty
 * value and every other printer numbered from 1. The list is wrapped in a TigerResult whose Total
 * is set from the list's count before serialization.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Web;
using Globals.Result;
using Newtonsoft.Json;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Tool;

namespace ObmeNia.Service.Request
{
    public class print_machine_request : IRequest
    {

        public string Execute()
        {
            List<Printer> PrinterList;
            PrintDocument pd = new PrintDocument();
            string print_name = pd.PrinterSettings.PrinterName;
            int i = 1;
            PrinterList = new List<Printer>();
            // The default printer's name comes from a fresh PrintDocument's settings, and it
            // always leads the list with an empty value.
            PrinterList.Add(new Printer() { value = "", text = print_name });
            foreach (string sPrint in PrinterSettings.InstalledPrinters)
            {
                // Skipping the default keeps it from appearing twice, and i counts only the
                // others: with default B and installed A, B, C, the result is ""→B, "1"→A, "2"→C.
                if (sPrint != print_name)
                {
                    PrinterList.Add(new Printer() { value = (i).ToString(), text = sPrint });
                    i++;
                }
            }
            TigerResult<List<Printer>> res = new TigerResult<List<Printer>>(PrinterList);
            res.Total = new Total(PrinterList.Count, 1, 1);
            return JsonConvert.SerializeObject(res);
        }

        public string RequestName()
        {
            return @"print_machine_request";
        }

        public Globals.Result.TigerResult<ObmeNia.Service.Models.connection> SetDbHelper()
        {
            return new TigerResult<connection>(new connection());
        }
    }
}
