namespace Meltetix.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => 
                resourceCulture;
            set => 
                resourceCulture = value;
        }

        internal static System.Drawing.Bitmap _001mWx81gy6GMyrYzbqe0 =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("_001mWx81gy6GMyrYzbqe0", resourceCulture);

        internal static System.Drawing.Bitmap _001mWx81gy6GMysLxNf79 =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("_001mWx81gy6GMysLxNf79", resourceCulture);

        internal static System.Drawing.Bitmap _001mWx81gy6GMzFC2TB7f =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("_001mWx81gy6GMzFC2TB7f", resourceCulture);

        internal static System.Drawing.Bitmap _001mWx81gy6GOab4guS8a =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("_001mWx81gy6GOab4guS8a", resourceCulture);

        internal static System.Drawing.Bitmap _404_1 =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("_404_1", resourceCulture);

        internal static System.Drawing.Bitmap _5_121204193951 =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("_5_121204193951", resourceCulture);

        internal static System.Drawing.Bitmap _return =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("_return", resourceCulture);

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("Meltetix.Properties.Resources", typeof(Meltetix.Properties.Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap alarm =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("alarm", resourceCulture);

        internal static System.Drawing.Bitmap asdesaqwe =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("asdesaqwe", resourceCulture);

        internal static System.Drawing.Bitmap audit =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("audit", resourceCulture);

        internal static System.Drawing.Bitmap audit_16 =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("audit_16", resourceCulture);

        internal static System.Drawing.Bitmap auditsys =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("auditsys", resourceCulture);

        internal static System.Drawing.Bitmap bg =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("bg", resourceCulture);

        internal static System.Drawing.Bitmap btn_about =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("btn_about", resourceCulture);

        internal static System.Drawing.Bitmap btn_audit_track =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("btn_audit_track", resourceCulture);

        internal static System.Drawing.Bitmap btn_chart =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("btn_chart", resourceCulture);

        internal static System.Drawing.Bitmap btn_exit =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("btn_exit", resourceCulture);

        internal static System.Drawing.Bitmap btn_history =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("btn_history", resourceCulture);

        internal static System.Drawing.Bitmap btn_import =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("btn_import", resourceCulture);

        internal static System.Drawing.Bitmap btn_outline =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("btn_outline", resourceCulture);

        internal static System.Drawing.Bitmap btn_send_email =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("btn_send_email", resourceCulture);

        internal static System.Drawing.Bitmap btn_set_device =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("btn_set_device", resourceCulture);

        internal static System.Drawing.Bitmap btn_setting =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("btn_setting", resourceCulture);

        internal static System.Drawing.Bitmap btn_user =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("btn_user", resourceCulture);

        internal static System.Drawing.Bitmap Cancel =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("Cancel", resourceCulture);

        internal static System.Drawing.Bitmap da =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("da", resourceCulture);

        internal static System.Drawing.Bitmap daichu =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("daichu", resourceCulture);

        internal static System.Drawing.Bitmap daori =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("daori", resourceCulture);

        internal static System.Drawing.Bitmap daoru =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("daoru", resourceCulture);

        internal static System.Drawing.Bitmap dsadsadsa =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("dsadsadsa", resourceCulture);

        internal static System.Drawing.Bitmap dsajd =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("dsajd", resourceCulture);

        internal static System.Drawing.Bitmap dsfds =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("dsfds", resourceCulture);

        internal static System.Drawing.Bitmap dsfdsfd =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("dsfdsfd", resourceCulture);

        internal static System.Drawing.Bitmap dsfdsfdsf =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("dsfdsfdsf", resourceCulture);

        internal static System.Drawing.Bitmap duikou =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("duikou", resourceCulture);

        internal static System.Drawing.Bitmap duqushuju =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("duqushuju", resourceCulture);

        internal static System.Drawing.Bitmap esaddsa =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("esaddsa", resourceCulture);

        internal static System.Drawing.Bitmap Excel =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("Excel", resourceCulture);

        internal static System.Drawing.Bitmap fada =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fada", resourceCulture);

        internal static System.Drawing.Bitmap faiun =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("faiun", resourceCulture);

        internal static System.Drawing.Bitmap fas =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fas", resourceCulture);

        internal static System.Drawing.Bitmap fasda =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fasda", resourceCulture);

        internal static System.Drawing.Bitmap fasingjhianda =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fasingjhianda", resourceCulture);

        internal static System.Drawing.Bitmap fasoingjianj =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fasoingjianj", resourceCulture);

        internal static System.Drawing.Bitmap fdaf =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fdaf", resourceCulture);

        internal static System.Drawing.Bitmap fdfdsfs =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fdfdsfs", resourceCulture);

        internal static System.Drawing.Bitmap fdsf =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fdsf", resourceCulture);

        internal static System.Drawing.Bitmap fdsfds =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fdsfds", resourceCulture);

        internal static System.Drawing.Bitmap fdsfdsfd =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fdsfdsfd", resourceCulture);

        internal static System.Drawing.Bitmap fdsfdsfds =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fdsfdsfds", resourceCulture);

        internal static System.Drawing.Bitmap fdsfdsfsdf =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fdsfdsfsdf", resourceCulture);

        internal static System.Drawing.Bitmap fgfdgfd =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fgfdgfd", resourceCulture);

        internal static System.Drawing.Bitmap fgfgfg =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("fgfgfg", resourceCulture);

        internal static System.Drawing.Bitmap filecsv =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("filecsv", resourceCulture);

        internal static System.Drawing.Bitmap gfgfg =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("gfgfg", resourceCulture);

        internal static System.Drawing.Bitmap gfghgh =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("gfghgh", resourceCulture);

        internal static System.Drawing.Bitmap ghgh =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("ghgh", resourceCulture);

        internal static System.Drawing.Bitmap ghghg =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("ghghg", resourceCulture);

        internal static System.Drawing.Bitmap guanli =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("guanli", resourceCulture);

        internal static System.Drawing.Bitmap guanyu =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("guanyu", resourceCulture);

        internal static System.Drawing.Bitmap jiahao =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("jiahao", resourceCulture);

        internal static System.Drawing.Bitmap jianhao =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("jianhao", resourceCulture);

        internal static System.Drawing.Bitmap jianhao1 =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("jianhao1", resourceCulture);

        internal static System.Drawing.Bitmap Kk =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("Kk", resourceCulture);

        internal static System.Drawing.Bitmap lishihuju =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("lishihuju", resourceCulture);

        internal static System.Drawing.Bitmap loading =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("loading", resourceCulture);

        internal static System.Drawing.Bitmap normal =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("normal", resourceCulture);

        internal static System.Drawing.Bitmap pass =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("pass", resourceCulture);

        internal static System.Drawing.Bitmap pdf =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("pdf", resourceCulture);

        internal static System.Drawing.Bitmap peiz =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("peiz", resourceCulture);

        internal static System.Drawing.Bitmap quxiao =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("quxiao", resourceCulture);

        internal static System.Drawing.Bitmap rewrewr =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("rewrewr", resourceCulture);

        internal static System.Drawing.Bitmap sedsada =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("sedsada", resourceCulture);

        internal static System.Drawing.Bitmap shebeixinx =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("shebeixinx", resourceCulture);

        internal static System.Drawing.Bitmap tongji =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("tongji", resourceCulture);

        internal static System.Drawing.Bitmap tretre =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("tretre", resourceCulture);

        internal static System.Drawing.Bitmap tuichu =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("tuichu", resourceCulture);

        internal static System.Drawing.Bitmap waiting =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("waiting", resourceCulture);

        internal static System.Drawing.Bitmap word =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("word", resourceCulture);

        internal static System.Drawing.Bitmap xcz =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("xcz", resourceCulture);

        internal static System.Drawing.Bitmap xinx =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("xinx", resourceCulture);

        internal static System.Drawing.Bitmap xitong =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("xitong", resourceCulture);

        internal static System.Drawing.Bitmap xitongpeiz =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("xitongpeiz", resourceCulture);

        internal static System.Drawing.Bitmap zuizhui =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("zuizhui", resourceCulture);

        internal static System.Drawing.Bitmap 已签名 =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("已签名", resourceCulture);

        internal static System.Drawing.Bitmap 已签名__1_ =>
            (System.Drawing.Bitmap) ResourceManager.GetObject("已签名__1_", resourceCulture);
    }
}
