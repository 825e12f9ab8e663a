/*
 * Holds the outcome of a payment step and flattens it into the string array carried by an
 * IslMessage. GetIslMessage replaces the message's ApplicationData with the fields in a fixed
 * order, with amounts scaled to hundredths. It then appends a line count and the lines of every
 * printout. Clone returns a shallow copy of the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalbeDor._SharedObjects.Payment;

namespace TalbeDor.Session.SimService
{
    public class SimPaymentResponse : ICloneable
    {
        public Status Status;
        public string StatusMessage = String.Empty;

        public double TenderAmount;
        public int TenderObjNum;
        public int TenderAuth;
        public int Pan;

        public double FeeAmount;
        public int FeeObjNum;

        public double GratuityAmount;
        public int GratuityObjNum;

        public double DiscountAmountProcent;
        public int DiscountObjNum;

        public string MenuQuestion = String.Empty;
        public string MenuAnswer1 = String.Empty;
        public string MenuAnswer2 = String.Empty;

        public string[][] Print = new string[0][] ;

        public SimPaymentResponse()
        {
        }
        public IslMessage GetIslMessage(IslMessage isl)
        {
            // Readers depend on each value's position, so the order must not change; amounts are
            // multiplied by 100 and converted to int, e.g. 12.5 becomes "1250".
            isl.ApplicationData = new string[]
                    {
                        "PaymentResponse",
                        ((int)Status).ToString(),
                        StatusMessage,
                        Convert.ToInt32(TenderAmount*100).ToString(),
                        TenderObjNum.ToString(),
                        TenderAuth.ToString(),
                        Pan.ToString(),
                        Convert.ToInt32(FeeAmount*100).ToString(),
                        FeeObjNum.ToString(),
                        Convert.ToInt32(GratuityAmount*100).ToString(),
                        GratuityObjNum.ToString(),
                        Convert.ToInt32(DiscountAmountProcent*100).ToString(),
                        DiscountObjNum.ToString(),
                        MenuQuestion,
                        MenuAnswer1,
                        MenuAnswer2,
                    };

            List<string> printLines = new List<string>();
            // Each inner array is one printout, and "--CUT--" goes between printouts but not after
            // the last one, so printouts of 3 and 2 lines give 6 entries.
            for (int i = 0; i < Print.Length; i++)
            {
                printLines.AddRange(Print[i]);
                if (i < (Print.Length - 1))
                    printLines.Add("--CUT--");
            }

            List<string> applicationData = isl.ApplicationData.ToList();
            // The count comes before the lines so a reader knows how many trailing entries belong
            // to the print block; with no printouts it is "0".
            applicationData.Add(printLines.Count().ToString());
            applicationData.AddRange(printLines);

            isl.ApplicationData = applicationData.ToArray();

            return isl;
        }

        public object Clone()
        {
            // MemberwiseClone copies references, so the copy shares the Print array and its inner
            // arrays with the original.
            return this.MemberwiseClone();
        }

    }
}
