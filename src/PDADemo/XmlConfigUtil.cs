/*
 * Keeps an XML configuration file in memory as an XmlDocument. The constructor loads an existing
 * file; when the file is absent, it writes a default template and throws, so the caller can fill
 * in the values. Readers find nodes either by appSettings key or by a dotted name turned into an
 * XPath. Writers change the in-memory document and then save the whole document back to the same
 * path. Each save takes a static lock, so saves from every instance in the process are serialized.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;

namespace PDADemo
{
    /// <summary>
    /// 读取并解析xml配置文件的类
    /// </summary>
    public class XmlConfigUtil
    {
        /// <summary>
        /// Static, so one lock object is shared by all instances and serializes every Save to disk.
        /// </summary>
        private static readonly object @lock = new object();

        /// <summary>
        /// Xml文档对象
        /// </summary>
        private XmlDocument doc;
        /// <summary>
        /// 配置文件名
        /// </summary>
        private string fileName;  //配置文件名

        /// <summary>
        ///构造函数,创建xml配置文件对象
        /// </summary>
        /// <param name="fileName">配置文件的路径和文件名</param>
        public XmlConfigUtil(string fileName)
        {
            // fileName is stored only on this branch; the other branch never yields an instance
            // because it ends by throwing.
            if (File.Exists(fileName))
            {
                this.doc = new XmlDocument();
                this.doc.Load(fileName);
                this.fileName = fileName;
            }
            else
            {
                // The template is written before the throw, so a later construction with the same
                // path finds the file and loads it.
                CreateConfigXml(fileName);
                throw new FileNotFoundException("指定xml文件不存在,现已经创建请配置参数!");
            }
        }

        /// <summary>
        /// 获取配置中AppSettings 节点的信息.
        /// </summary>
        /// <param name="path">配置节路径(如 "Configuration/Address")</param>
        /// <param name="appKey">匹配字符串</param>
        /// <returns>返回获取到的配置的对应值</returns>
        public string GetConfigValue(string path, string appKey)
        {
            // Any failure, such as a document with no appSettings node, returns an empty string,
            // the same result as an unknown key, so callers cannot tell the two apart.
            try
            {
                XmlNode node = this.doc.DocumentElement.SelectSingleNode("//appSettings");
                // The key is placed inside single quotes in the XPath, so a key of "Port" yields
                // //add[@key='Port'].
                var xe = (XmlElement) node.SelectSingleNode("//add[@key='" + appKey + "']");
                if (xe != null)
                {
                    return xe.GetAttribute("value");
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 对xml中的AppSettings 节点的设置信息进行修改
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="values"></param>
        public void SaveConfigValue(string appKey, string values)
        {
            XmlNode node = this.doc.DocumentElement.SelectSingleNode("//appSettings");
            var xe = (XmlElement) node.SelectSingleNode("//add[@key='" + appKey + "']");
            // Only existing add entries are updated; an unknown key returns without creating an
            // entry and without saving the file.
            if (xe != null)
            {
                xe.SetAttribute("value", values);
            }
            else
            {
                return;
            }
            lock (@lock)
            {
                this.doc.Save(this.fileName);
            }
        }

        #region 读取xml配置文件项

        public XmlNode GetSeletedNode(string name)
        {
            if (name == null)
            {
                return null;
            }
            // Dots become path steps and a leading "//" matches at any depth, so "config.teacher"
            // becomes "//config/teacher".
            string tmp = name.Replace(".", "/");
            if (!name.EndsWith("//"))
            {
                tmp = "//" + tmp;
            }
            return this.doc.DocumentElement.SelectSingleNode(tmp);
        }

        /// <summary>
        /// 从配置文件中根据名称Name,获取其配置项的值
        /// 注意：如果获取的为XML类型值，需要在其尖括号后添加空格，否则无法获取
        /// 如：<SSDB>127.0.0.1</SSDB> 获取127.0.0.1
        /// SSDB> 127.0.0.1 </SSDB> 获取的值中多空格
        /// </summary>
        /// <param name="name">配置项对应的名称</param>
        /// <returns></returns>
        public string GetXmlConfig(string name)
        {
            XmlNode current = GetSeletedNode(name);
            if (current == null)
            {
                return null;
            }
            return current.InnerText.Trim();
        }

        /// <summary>
        /// 从配置文件中根据名称Name,获取其对应的多个子项值值
        /// 注意：如果获取的为XML类型值，需要在其尖括号后添加空格，否则无法获取
        /// 如：<SSDB>127.0.0.1</SSDB> 获取127.0.0.1
        /// SSDB> 127.0.0.1 </SSDB> 获取的值中多空格
        /// </summary>
        /// <param name="name">配置项对应的名称，可以是多级指定，如"config.teacher"</param>
        /// <returns></returns>
        public string[] GetXmlConfigs(string name)
        {
            XmlNode current = GetSeletedNode(name);
            if (current == null)
            {
                return null; //如果没有选中节点返回空值
            }
            // A node holding only text has one text child, so "<GunSn>A1</GunSn>" returns a
            // one-element array; a node with only comments returns an empty array, and an empty
            // element returns null.
            if (current.HasChildNodes) //如果选中节点有子节点
            {
                // Comment nodes are children too; they are left out, so only the values come back.
                XmlNodeList children = current.SelectNodes("node()[not(self::comment())]");
                var nodevalues = new string[children.Count];
                for (int i = 0; i < children.Count; i++)
                {
                    nodevalues[i] = children[i].InnerText;
                }
                return nodevalues; //返回找到的节点数据
            }
            else
            {
                return null; //没有子节点返回空值
            }
        }

        /// <summary>
        /// 保存属性节点
        /// </summary>
        /// <param name="name">属性节点名称</param>
        /// <param name="values">属性节点值</param>
        public void SaveXmlConfig(string name, string values)
        {
            XmlNode current = this.doc.DocumentElement;
            string[] names = ParseXmlConfig(name);
            // Each segment is a child name looked up relative to the current node, and any missing
            // one is appended. For example, "StudentInfo.ClassName" on a file without those
            // elements creates StudentInfo with a ClassName child under the root and writes the
            // value there.
            for (int i = 0; i < names.Length; i++)
            {
                if (current.SelectSingleNode(names[i]) == null) //如果没有找到名字该节点
                {
                    current.AppendChild(this.doc.CreateElement(names[i])); //创建节点
                }
                current = current.SelectSingleNode(names[i]);
            }
            // Setting InnerText replaces any children the target already had with a single text
            // node.
            current.InnerText = values; //将需要保存的属性文本全部存入此结点
            lock (@lock)
            {
                this.doc.Save(this.fileName); //保存文件
            }
        }

        /// <summary>
        /// 解析配置文件用得配置项,如"StudentInfo.ClassName"
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string[] ParseXmlConfig(string name)
        {
            if (name == null)
            {
                return new string[0];
            }
            // A null name gives no segments, and a name without dots gives a single segment.
            return name.Split('.');
        }

        #endregion

        /// <summary>
        /// 根据传入的xml文件路径生成并初如化配置文件
        /// </summary>
        /// <param name="fileName"></param>
        private static void CreateConfigXml(string fileName)
        {
            string rn = "\r\n";
            string tab = "\t";
            string tt = tab + tab;
            var sb = new StringBuilder();
            // The file is opened for overwrite in UTF-8 before anything is built, so any existing
            // file at this path is truncated.
            var sw = new StreamWriter(fileName, false, Encoding.UTF8);
            try
            {
                // The whole document is built in the StringBuilder and written in one call from
                // the finally block, which writes whatever was appended and closes the writer even
                // if appending fails.
                sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" + rn + rn);
                sb.Append("<Config>" + rn + rn);

                sb.Append(tab + "<!--设备数据库文件的路径和名称-->" + rn);
                sb.Append(tab + "<DataBase>" + rn);
                sb.Append(tt + "<DataBaseFullName>PDADemoDb\\PDADemo.sdf</DataBaseFullName>" + rn);
                sb.Append(tab + "</DataBase>" + rn + rn);

                sb.Append(tab + "<!--配置Web服务地址-->" + rn);
                sb.Append(tab + "<ServerURL>" + rn);
                sb.Append(tt + "<WebServiceUrl></WebServiceUrl>" + rn);
                sb.Append(tab + "</ServerURL>" + rn + rn);

                sb.Append(tab + "<!--设置系统参数-->" + rn);
                sb.Append(tab + "<SysSet>" + rn);
                sb.Append(tt + "<!--设置当前时间-->" + rn);
                sb.Append(tt + "<CurDateTime></CurDateTime>" + rn);
                sb.Append(tt + "<!--巴枪编号-->" + rn);
                sb.Append(tt + "<GunSn></GunSn>" + rn);
                sb.Append(tt + "<!--设置网点-->" + rn);
                sb.Append(tt + "<SetSite></SetSite>" + rn);
                sb.Append(tt + "<!--设置数据上传方式 1.后台线程自动上传 2.人工手动上传-->" + rn);
                sb.Append(tt + "<UpLoadType></UpLoadType>" + rn);
                sb.Append(tab + "</SysSet>" + rn + rn);

                sb.Append("</Config>" + rn + rn);
            }
            catch (Exception)
            {
            }
            finally
            {
                // WriteLine adds one more line break after the trailing blank lines already in the
                // text.
                sw.WriteLine(sb.ToString());
                sw.Close();
            }
        }
    }
}
