#region Using Directives

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;

#endregion

namespace oblavia.DraleZo
{
    /// <summary>
    /// A module found in the modules folder: its name and icon for the picker (frmSplash), and the
    /// class through which it is created.
    /// </summary>
    public class cModule
    {
        #region Variables

        private string m_Name;
        private Image m_Icon;
        private Type m_MainControlType;

        #endregion

        #region Constructors

        public cModule(string name, Image icon, Type mainControlType)
        {
            m_Name = name;
            m_Icon = icon;
            m_MainControlType = mainControlType;
        }

        #endregion

        #region Properties

        /// <summary>module name, the key of the picker's table</summary>
        public string Name { get { return m_Name; } }

        /// <summary>64x64 icon shown on the module's tile</summary>
        public Image Icon { get { return m_Icon; } }

        /// <summary>the module's public IMainControl class</summary>
        public Type MainControlType { get { return m_MainControlType; } }

        #endregion

        #region Methods

        /// <summary>
        /// creates the module: through its static Load(string[] args) where it has one, else
        /// through a public constructor taking the arguments, else the parameterless one
        /// </summary>
        public IMainControl Create(string[] args)
        {
            MethodInfo load = m_MainControlType.GetMethod("Load", BindingFlags.Public | BindingFlags.Static,
                null, new Type[] { typeof(string[]) }, null);
            if (load != null && typeof(IMainControl).IsAssignableFrom(load.ReturnType))
            {
                return (IMainControl)load.Invoke(null, new object[] { args });
            }
            if (m_MainControlType.GetConstructor(new Type[] { typeof(string[]) }) != null)
            {
                return (IMainControl)Activator.CreateInstance(m_MainControlType, new object[] { args });
            }
            return (IMainControl)Activator.CreateInstance(m_MainControlType);
        }

        /// <summary>
        /// loads every assembly in the folder and returns the table module name → cModule that
        /// frmSplash takes. Assemblies without a public IMainControl class, or that fail to load,
        /// are left out.
        /// </summary>
        public static Hashtable FindModules(string folder)
        {
            Hashtable modules = new Hashtable();
            if (!Directory.Exists(folder))
                return modules;

            string[] files = Directory.GetFiles(folder, "*.dll");
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                try
                {
                    cModule module = FromAssembly(Assembly.LoadFrom(file));
                    if (module != null && !modules.ContainsKey(module.Name))
                        modules.Add(module.Name, module);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Module " + Path.GetFileName(file) + " not loaded: " + ex.Message);
                }
            }
            return modules;
        }

        /// <summary>
        /// describes the module an assembly holds, or returns null when it holds none
        /// </summary>
        public static cModule FromAssembly(Assembly assembly)
        {
            Type mainControl = null;
            foreach (Type type in assembly.GetExportedTypes())
            {
                if (type.IsClass && !type.IsAbstract && typeof(IMainControl).IsAssignableFrom(type))
                {
                    mainControl = type;
                    break;
                }
            }
            if (mainControl == null)
                return null;

            return new cModule(GetModuleName(assembly), GetModuleIcon(assembly), mainControl);
        }

        /// <summary>
        /// the "modulename" string of the assembly's Properties.Resources, else the assembly name
        /// </summary>
        private static string GetModuleName(Assembly assembly)
        {
            foreach (string resource in assembly.GetManifestResourceNames())
            {
                if (resource.EndsWith(".Properties.Resources.resources"))
                {
                    try
                    {
                        ResourceManager rm = new ResourceManager(resource.Substring(0, resource.Length - ".resources".Length), assembly);
                        string name = rm.GetString("modulename");
                        if (!string.IsNullOrEmpty(name))
                            return name;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return assembly.GetName().Name;
        }

        /// <summary>
        /// the assembly's 64x64 PNG manifest resource, else a blank 64x64 image
        /// </summary>
        private static Image GetModuleIcon(Assembly assembly)
        {
            foreach (string resource in assembly.GetManifestResourceNames())
            {
                if (resource.EndsWith("64x64.png", StringComparison.OrdinalIgnoreCase))
                {
                    using (Stream stream = assembly.GetManifestResourceStream(resource))
                    {
                        // a copy, so the image outlives the stream
                        return new Bitmap(Image.FromStream(stream));
                    }
                }
            }
            return new Bitmap(64, 64);
        }

        #endregion
    }
}
