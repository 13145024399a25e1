/*
 * Starts the Windows Forms application after registering a resolver that loads assemblies the
 * runtime cannot find from a "dll" subfolder under the base directory, matched by simple name plus
 * ".dll".
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace TORRERIX
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // 添加程序集加载事件处理程序
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                // 获取程序集名称
                string assemblyName = new AssemblyName(args.Name).Name + ".dll";

                // 构建 DLL 文件的完整路径
                string assemblyPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dll", assemblyName);

                // 检查文件是否存在
                if (System.IO.File.Exists(assemblyPath))
                {
                    // 加载程序集
                    return Assembly.LoadFrom(assemblyPath);
                }

                // Returning null leaves the load to fail as it would have without this handler.
                return null;
            };

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks on the message loop until this plain Form closes.
            Application.Run(new Form());
        }
    }
}
