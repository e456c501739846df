// 示例的Web服务器替身：Debian的xsp4在本机的Mono下无法启动，这里在进程内建立ASP.NET应用，
// 处理一次对Default.aspx的请求(查询串取自命令行)，把页面写到标准输出。
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Cloud.UserPassportCommon.Example
{
    /// <summary>
    /// MarshalByRefObject is needed because CreateApplicationHost creates the instance in a new
    /// application domain and returns a proxy, so ProcessRequest runs inside that domain.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        /// <summary>
        /// 在ASP.NET应用域中处理一次请求
        /// </summary>
        public void ProcessRequest(string page, string query)
        {
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, query, Console.Out));
            Console.Out.Flush();
        }

        public static void Main(string[] args)
        {
            string folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", folder);
            // The first command-line argument, if there is one, becomes the query string; without
            // it the request has no query.
            host.ProcessRequest("Default.aspx", args.Length > 0 ? args[0] : "");
        }
    }
}
