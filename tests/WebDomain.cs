/*
 * Static setup that runs once, when a test class first calls Init. It sets the ASP.NET application
 * paths, then keeps the App.config configuration system that HttpRuntime's static constructor
 * would otherwise replace.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web;

namespace Cloud.UserPassportCommon.Tests
{
    /// <summary>
    /// 让测试的应用域像ASP.NET应用一样：给出应用路径(FormsAuthentication和页面需要)，
    /// 并在Mono的System.Web换掉配置系统后仍从测试的App.config读appSettings
    /// (不在ASP.NET宿主中时，Mono的Web配置系统只读machine.config)。
    /// </summary>
    public static class WebDomain
    {
        static WebDomain()
        {
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            // GetSection forces configSystem to exist before it is saved; the HttpRuntime static
            // constructor runs next, and then the saved system is put back.
            FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            ConfigurationManager.GetSection("appSettings");
            object appConfig = configSystem.GetValue(null);
            RuntimeHelpers.RunClassConstructor(typeof(HttpRuntime).TypeHandle);
            configSystem.SetValue(null, appConfig);
        }

        public static void Init()
        {
        }
    }
}
