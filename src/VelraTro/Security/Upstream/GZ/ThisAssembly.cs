#region 程序版本集信息

[assembly: System.Reflection.AssemblyTitle("GZ")]
[assembly: System.Reflection.AssemblyProduct("VelraTro.Security.Upstream")]
[assembly: System.Reflection.AssemblyCompany("Northwind Software")]

[assembly: System.Reflection.AssemblyCopyright("Copyright © Northwind Software 2020")]

[assembly: System.Reflection.AssemblyDescription("广州市自然人电子税务局对接程序")]
[assembly: System.Runtime.InteropServices.ComVisible(false)]
[assembly: System.Runtime.Versioning.TargetFramework(".NETCoreApp,Version=v3.1", FrameworkDisplayName = ".NET Core 3.1")]

// 目标 CPU 框架，JEXUS使用x64，其它环境使用AnyCPU
[assembly: System.Reflection.AssemblyConfiguration("x64")]
// 此程序集的发行版本
[assembly: System.Reflection.AssemblyInformationalVersion("1.0.4.3")]
// 此程序集的文件版本
[assembly: System.Reflection.AssemblyFileVersion("1.0.4.3")]
// 此程序集的版本
[assembly: System.Reflection.AssemblyVersion("1.0.4.3")]

#endregion

namespace VelraTro.Security.Upstream.GZ
{
    /// <summary>
    /// 当前程序集的信息类
    /// </summary>
    internal class ThisAssembly
    {
    }
}
