/*
 * Forwards PDF conversions to a loaded type that implements an interface named IPDFSupport, found
 * by reflection on every call with nothing cached. When no such type is found, ConvertToImage
 * yields null and ConvertToFile yields an empty string.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace eldefen.Common.Library.Interfaces
{
    public class CPDFSupport
    {
        private IPDFSupport LoadDynamic()
        {
            IPDFSupport obj = null;
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            int assemblyIndex = 0;
            while (assemblyIndex < assemblies.Length)
            {
                Assembly woAssembly = assemblies[assemblyIndex];
                // A failure in GetTypes or in a constructor abandons only the rest of that
                // assembly, and the scan goes on with the next one.
                try
                {
                    Type[] types = woAssembly.GetTypes();
                    int typeIndex = 0;
                    while (typeIndex < types.Length)
                    {
                        Type type = types[typeIndex];
                        // Each matching type is instantiated and overwrites obj, so the last match
                        // across all assemblies wins.
                        if (type.GetInterface("IPDFSupport") != null)
                        {
                            object instance = Activator.CreateInstance(type);
                            obj = (IPDFSupport)instance;
                        }

                        typeIndex++;
                    }
                }
                catch (Exception)
                {
                }

                assemblyIndex++;
            }
            return obj;
        }

        public System.Drawing.Image ConvertToImage(string strInputFile)
        {
            IPDFSupport woObject = this.LoadDynamic();

            return woObject?.ConvertToImage(strInputFile);
        }

        public string ConvertToFile(string strInputFile, string strOutputFile)
        {
            IPDFSupport woObject = this.LoadDynamic();
            return woObject == null ? string.Empty : woObject.ConvertToFile(strInputFile, strOutputFile);
        }
    }
}
