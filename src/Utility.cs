/*
 * Scans the conf folder under the current working directory and turns each recognised file-name
 * prefix into a PRODUCT_TYPE, so the start screen can pick its texts, install links and setup.exe
 * arguments. A file matching no prefix is ignored, and UNKNOWN is returned only when no file
 * matched at all.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;

namespace WinInstallStart
{
    /// <summary>
    /// Editions the start screen can offer; UNKNOWN marks a conf folder with no recognised edition
    /// file.
    /// </summary>
    public enum PRODUCT_TYPE
    {
        ENTERPRISE_SERVER,
        ENTERPRISE_AGENT,
        COLSOLE_SERVER,
        SINGLE_SERVER,
        HYPERV_EXPLORER,
        ADVANCED_SERVER,
        UNKNOWN
    } ;

    public static class Utility
    {


        /// <summary>
        /// Each file's own name is checked under @".\conf\", whichever separator
        /// Directory.GetFiles puts before it (Mono returns ".\conf/name"). Matching is
        /// case-sensitive. Two files sharing a prefix add the same edition twice. A missing
        /// directory throws.
        /// </summary>
        public static List<PRODUCT_TYPE> getProductTypes()
        {
            // The relative path resolves against the process's current working directory, not
            // necessarily the executable's folder, and GetFiles does not promise any order, so the
            // list order can vary.
            List<string> files = new List<string>(Directory.GetFiles(@".\conf"));
            List<PRODUCT_TYPE> productTypes = new List<PRODUCT_TYPE>();

            foreach (string file in files)
            {
                // Rebuilding the path from the bare file name gives every prefix test the same
                // fixed form, e.g. "advanced.xml" becomes ".\conf\advanced.xml".
                string filename = @".\conf\" + Path.GetFileName(file);
                // The first matching prefix wins, so each file adds at most one entry.
                if (filename.StartsWith(@".\conf\enterprise-server"))
                {
                    productTypes.Add(PRODUCT_TYPE.ENTERPRISE_SERVER);
                }
                else if (filename.StartsWith(@".\conf\enterprise-agent"))
                {
                    productTypes.Add(PRODUCT_TYPE.ENTERPRISE_AGENT);
                }
                else if (filename.StartsWith(@".\conf\datacenter-console"))
                {
                    productTypes.Add(PRODUCT_TYPE.COLSOLE_SERVER);
                }
                else if (filename.StartsWith(@".\conf\standard"))
                {
                    productTypes.Add(PRODUCT_TYPE.SINGLE_SERVER);
                }
                else if (filename.StartsWith(@".\conf\hyperv-explorer"))
                {
                    productTypes.Add(PRODUCT_TYPE.HYPERV_EXPLORER);
                }
                else if (filename.StartsWith(@".\conf\advanced"))
                {
                    productTypes.Add(PRODUCT_TYPE.ADVANCED_SERVER);
                }

            }

            // This keeps the result non-empty, so callers always get at least one entry to switch
            // on.
            if (productTypes.Count == 0)
                productTypes.Add(PRODUCT_TYPE.UNKNOWN);

            return productTypes;
        }
    }
}
