/*
 * Builds a WPF menu from the current year's Menu.config, filtering entries by authority level and
 * by a few rules tied to entry names. InitMenus turns each qualifying parent element into a
 * top-level MenuItem and its qualifying children into sub-items, all bound to one shared command.
 * The file path uses UserContext.Instance.CurrentYear, so the year must be set before calling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using Founder.Year_2018_Rep.Model;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Resources;
using System.Windows;

namespace Founder.Year_2018_Rep.Configuration
{
    public class MenuHelper
    {
        /// <summary>
        /// Items are appended to menus without clearing it, so a second call adds the menu again;
        /// DQDM only gates the 教育部综表录入 entry.
        /// </summary>
        public static void InitMenus(Menu menus, int authority, ICommand command, Style menuItemStyle, string DQDM)
        {
            XElement xelement = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("config/{0}/Menu.config", UserContext.Instance.CurrentYear.ToString())));
            // Descendants finds menu elements at any depth, and only those with children become
            // heads. HasElements is tested first, so leaf elements need no authority attribute,
            // but every parent must have one or the int cast throws. With authority 2, heads
            // marked 0 to 2 pass and heads marked 3 are dropped.
            IEnumerable<XElement> firstheads = from item in xelement.Descendants("menu")
                                               where item.HasElements && (int)item.Attribute("authority") <= authority
                                               select item;
            List<XElement> firstheadList = firstheads.ToList();  //顶级菜单头
            List<XElement> nextheadList = null;
            MenuItem head = null;
            MenuItem otherhead = null;
            for (int i = 0, j = firstheadList.Count; i < j; i++)
            {
                head = CreateMenuItem(
                    GetAttribute(firstheadList[i], "module"),
                    GetAttribute(firstheadList[i], "name"),
                    command,
                    GetAttribute(firstheadList[i], "smallicon"),
                    GetAttribute(firstheadList[i], "level"),
                    GetAttribute(firstheadList[i], "width"),
                    GetAttribute(firstheadList[i], "height")
                    );
                head.Style = menuItemStyle;
                #region 子菜单
                IEnumerable<XElement> nextheads = firstheadList[i].Elements();
                // Children of any element name are taken, each must carry an authority attribute
                // for the cast, and the same at-or-below rule applies.
                nextheadList = nextheads.Where(item => (int)item.Attribute("authority") <= authority).ToList();
                for (int k = 0, l = nextheadList.Count; k < l; k++)
                {
                    //获取菜单项属性
                    string headname = GetAttribute(nextheadList[k], "name");
                    // A missing tabnum reads as empty through GetAttribute, so such entries are
                    // attached; an entry with a non-empty tabnum is built but not added.
                    string tabnum = GetAttribute(nextheadList[k], "tabnum");

                    //根据属性生成菜单项
                    otherhead = CreateMenuItem(
                       GetAttribute(nextheadList[k], "module"),
                       headname,
                       command,
                       GetAttribute(nextheadList[k], "smallicon"),
                       GetAttribute(nextheadList[k], "level"),
                       GetAttribute(nextheadList[k], "width"),
                       GetAttribute(nextheadList[k], "height")
                       );
                    //若tabnum为""，则将该条目加入head下
                    if (tabnum == "")
                    {
                        otherhead.Style = menuItemStyle;

                        if (headname == "教育部综表录入")
                        {
                            if (DQDM == "00")
                            {
                                head.Items.Add(otherhead);
                            }
                        }
                        else if (headname == "传输记录")
                        {
                            if (CommentConfig.NetworkReport)
                            {
                                head.Items.Add(otherhead);
                            }
                        }
                        else if (headname == "分割线")
                        {
                            // The separator takes the size of the item built for this entry, and
                            // that item itself is not added.
                            Separator line = new Separator() { Width = otherhead.Width, Height = otherhead.Height };
                            head.Items.Add(line);
                        }
                        else if (headname == "决算批量导入")
                        { 
                            // Shown when there is no account or its code is shorter than two
                            // characters, and hidden only when the code starts with 62 or 64; the
                            // length test keeps Substring from throwing.
                            if (UserContext.Instance.Account == null || UserContext.Instance.Account.DQDM == null
                                || UserContext.Instance.Account.DQDM.Length < 2
                                || (UserContext.Instance.Account.DQDM.Substring(0, 2) != "62" && UserContext.Instance.Account.DQDM.Substring(0,2)!="64"))
                            {
                                head.Items.Add(otherhead);
                            }
                        }
                        else
                        {
                            head.Items.Add(otherhead);
                        }
                    }
                }
                #endregion
                // A head is added even when none of its children passed the filters, which leaves
                // an empty submenu.
                menus.Items.Add(head);

            }
        }

        /// <summary>
        /// Returns an empty string rather than null for an absent attribute, so callers can compare
        /// with "" directly.
        /// </summary>
        private static string GetAttribute(XElement element, string attrName)
        {
            if (element.Attribute(attrName) != null)
            {
                return (string)element.Attribute(attrName);
            }
            return string.Empty;
        }

        private static MenuItem CreateMenuItem(string module, string name, ICommand cmdModuleCommand, string iconPath, string level, string width, string height)
        {
            // Name gets the trimmed module text while CommandParameter receives it untrimmed, so
            // the command handler sees any surrounding spaces.
            return new MenuItem() { Name = module.Trim(), Command = cmdModuleCommand, CommandParameter = module, Header = name };
        }
    }
}
