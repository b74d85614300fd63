namespace BrariTro.TextureMenu.Configuration
{
    public static class ContentPathEditor
    {
        /// <summary>
        /// The asset name of a file under a Content folder: ".../Content/levels/preview/x.xnb"
        /// gives "levels/preview/x".
        /// </summary>
        public static string StripContentFolderPath(string file)
        {
            string path = file.Replace('\\', '/');
            int content = path.LastIndexOf("/Content/", System.StringComparison.OrdinalIgnoreCase);
            if (content >= 0)
                path = path.Substring(content + "/Content/".Length);
            int extension = path.LastIndexOf('.');
            return extension > path.LastIndexOf('/') ? path.Substring(0, extension) : path;
        }
    }
}
