namespace Snail
{
    /// <summary>
    /// 表示具有无参数无返回值方法的执行。
    /// </summary>
    public delegate void InvokeUniversalHandler();

    /// <summary>
    /// 表示具有无参数的方法执行。
    /// </summary>
    /// <typeparam name="T">方法的返回类型。</typeparam>
    /// <returns>方法的返回值。</returns>
    public delegate T InvokeUniversalHandler<T>();

    /// <summary>
    /// 表示具有不定数量参数的方法执行。
    /// </summary>
    /// <param name="args">方法的不定数量参数。</param>
    public delegate void InvokeUniversalParameterArgsHandler(params object[] args);

    /// <summary>
    /// 表示具有不定数量参数的方法执行。
    /// </summary>
    /// <typeparam name="T">方法的返回类型。</typeparam>
    /// <param name="args">方法的不定数量参数。</param>
    /// <returns>方法的返回值。</returns>
    public delegate T InvokeUniversalParameterArgsHandler<T>(params object[] args);
}
