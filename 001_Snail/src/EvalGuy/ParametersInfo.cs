using System;

namespace Snail.EvalGuy
{
    /// <summary>
    /// 生成代码中一个参数或字段的类型与名称。
    /// </summary>
    public class ParametersInfo
    {
        /// <summary>
        /// 参数信息
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="name">名称</param>
        public ParametersInfo(Type type, string name)
        {
            Type = type;
            Name = name;
        }

        /// <summary>
        /// 类型
        /// </summary>
        public Type Type { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
    }
}
