using System;

namespace Snail.EvalGuy
{
    /// <summary>
    /// 表达式段的类型
    /// </summary>
    public enum ExpressionType
    {
        /// <summary>
        /// 表达式内容：生成返回该表达式值的方法
        /// </summary>
        Content,

        /// <summary>
        /// 完整的成员（方法、属性等）代码，原样放入类中
        /// </summary>
        Method
    }
}
