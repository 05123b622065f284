using System.Collections.Generic;
using ObsaLor.Interface.Model;

namespace ObsaLor.Mvc.ViewModels
{
    /// <summary>
    /// 所有视图模型的基类
    /// </summary>
    public class ViewModel
    {
        /// <summary>
        /// Site settings read by the page helpers; when the view has no model they fall back to the
        /// configuration service.
        /// </summary>
        public Site Site { get; set; }
        public UserViewModel User { get; set; }
        /// <summary>
        /// 存储一些对象
        /// </summary>
        readonly Dictionary<string, object> objectItems = new Dictionary<string, object>();

        public ViewModel() { }

        /// <summary>
        /// 添加对象
        /// </summary>
        public void AddItem<T>(T obj, string key) { objectItems[key] = obj; }
        /// <summary>
        /// Returns default(T) when the key is absent; a stored value of another type throws
        /// InvalidCastException from the cast rather than returning default.
        /// </summary>
        public T GetItem<T>(string key)
        {
            if (objectItems.ContainsKey(key)) return (T)objectItems[key];
            else return default(T);
        }
        /// <summary>
        /// Removing a key that is absent does nothing.
        /// </summary>
        public void RemoveItem(string key) { objectItems.Remove(key); }
    }

    /// <summary>
    /// 所有内容视图模型的父类
    /// </summary>
    public class NamedViewModel:ViewModel
    {
        /// <summary>
        /// 视图所在的文件夹
        /// </summary>
        public string Container { get; set; }
        /// <summary>
        /// 视图标题
        /// </summary>
        public string ViewTitle { get; set; }
    }

    /// <summary>
    /// 显示单个item的视图
    /// </summary>
    public class ModelItem<T> : NamedViewModel
    {
        public T Item { get; set; }
    }

    /// <summary>
    /// 带分页的视图
    /// </summary>
    public class PagedViewModel : NamedViewModel
    {
        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageNumber { get; set; }
        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount { get; set; }
    }
}
