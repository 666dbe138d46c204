/*
 * Lists the physical media that WMI reports as Win32_PhysicalMedia and prints them as one XML
 * document. Main wraps each instance in EscapedProperties, so every property value is escaped for
 * an attribute, and adds one self-closing element per instance inside a physicalMedia root.
 */
using System;

namespace GetPhysicalMedia
{
    class Program
    {
        static void Main(string[] args)
        {
            var query = new System.Management.ManagementClass("Win32_PhysicalMedia");
            // Holds the whole document, which is written out only once the root is closed.
            string response = "";

            response += "" +
                "<physicalMedia>\n";
            foreach (System.Management.ManagementObject wmiObject in query.GetInstances())
            {
                // Tag also has each backslash replaced with &#92; after it is escaped, so a\b is
                // written as a&#92;b. Because this happens after Escape, the new ampersand is not
                // escaped again.
                var mo = new EscapedProperties(wmiObject);
                // Values are escaped, so a quote, ampersand or angle bracket in any WMI property
                // stays inside its attribute. A null property concatenates as an
                // empty string.
                response += "\t" +
                    "<physicalMedium " +
                    "caption='" + mo["Caption"] + "' " +
                    "description='" + mo["Description"] + "' " +
                    "installDate='" + mo["InstallDate"] + "' " +
                    "name='" + mo["Name"] + "' " +
                    "status='" + mo["Status"] + "' " +
                    "creationClassName='" + mo["CreationClassName"] + "' " +
                    "manufacturer='" + mo["Manufacturer"] + "' " +
                    "model='" + mo["Model"] + "' " +
                    "sku='" + mo["SKU"] + "' " +
                    "serialNumber='" + mo["SerialNumber"] + "' " +
                    "tag='" + System.Text.RegularExpressions.Regex.Replace(mo["Tag"], @"\\", @"&#92;") + "' " +
                    "version='" + mo["Version"] + "' " +
                    "partNumber='" + mo["PartNumber"] + "' " +
                    "otherIdentifyingInfo='" + mo["OtherIdentifyingInfo"] + "' " +
                    "poweredOn='" + mo["PoweredOn"] + "' " +
                    "removable='" + mo["Removable"] + "' " +
                    "replaceable='" + mo["Replaceable"] + "' " +
                    "hotSwappable='" + mo["HotSwappable"] + "' " +
                    "capacity='" + mo["Capacity"] + "' " +
                    "mediaType='" + mo["MediaType"] + "' " +
                    "mediaDescription='" + mo["MediaDescription"] + "' " +
                    "writeProtectOn='" + mo["WriteProtectOn"] + "' " +
                    "cleanerMedia='" + mo["CleanerMedia"] + "' " +
                    "/>\n";
            }
            // If WMI returns no instances, the output is just the empty root pair.
            response += "" +
                "</physicalMedia>\n";
            // WriteLine adds its own line break after the newline already at the end of the text.
            Console.WriteLine(response);
            
        }

        /// <summary>
        /// Gives a WMI object's property values escaped for an XML attribute; null stays null.
        /// </summary>
        class EscapedProperties
        {
            /// <summary>
            /// Values are read from this object at each lookup, not copied up front.
            /// </summary>
            readonly System.Management.ManagementObject mo;

            public EscapedProperties(System.Management.ManagementObject mo) { this.mo = mo; }

            /// <summary>
            /// Number and boolean values are turned into text by their ToString.
            /// </summary>
            public string this[string name] => System.Security.SecurityElement.Escape(mo[name]?.ToString());
        }
    }
}
