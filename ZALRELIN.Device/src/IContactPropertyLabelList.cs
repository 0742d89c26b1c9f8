using System.Collections.Generic;

namespace ZALRELIN.Device
{
    /// <summary>
    /// 联系人属性标签集合接口
    /// </summary>
    public interface IContactPropertyLabelList : System.Collections.ICollection
    {
        /// <summary>
        /// 添加一个标签
        /// </summary>
        /// <param name="id"></param>
        /// <param name="labelName"></param>
        /// <param name="dispName"></param>
        /// <param name="type"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        IContactPropertyLabel Add(int id, string labelName, string dispName, PropertyLabelType type, PropertyLabelKind kind);
        /// <summary>
        /// 根据id查找标签
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        IContactPropertyLabel Find(int id, PropertyLabelType type);
        /// <summary>
        /// 根据id查找标签
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        IContactPropertyLabel Find(string id, PropertyLabelType type);
        /// <summary>
        /// 获取指定类型的标签
        /// </summary>
        /// <param name="type">指定类型</param>
        /// <returns>指定类型的标签</returns>
        IContactPropertyLabel[] GetLabels(PropertyLabelType type);
        /// <summary>
        /// 通过索引查找指定标签
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>指定的标签</returns>
        IContactPropertyLabel this[int index] { get; }
    }
}
