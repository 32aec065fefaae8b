/*
 * Cuts the hex text of a whole file into JPEG images, each rebuilt from its FFD8FFE0 start marker
 * through its FFD9 end marker.
 */
using System;
using System.Collections.Generic;

namespace KRSReader
{
    public class CoreDataFormat
    {
        /// <summary>
        /// 以FFD8开头的为图片，存进List中
        /// </summary>
        public List<string> getPicHexs(string krsData)
        {
            List<string> list = new List<string>();
            string[] array = krsData.Replace("FFD8FFE0", "|").Split('|');
            foreach (string ittr in array)
            {
                // Only segments ending exactly in FFD9 are kept: "00FFD8FFE0AAFFD9" splits into
                // "00", which is skipped, and "AAFFD9", which is returned as "FFD8FFE0AAFFD9".
                if (ittr.LastIndexOf("FFD9") == (ittr.Length - 4))
                {
                    list.Add("FFD8FFE0" + ittr);
                }
                else
                {
                    continue;
                }
            }
            return list;
        }

    }
}
