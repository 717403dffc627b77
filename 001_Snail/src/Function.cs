namespace Snail
{
    using System;

    /// <summary>
    /// 表示具有1个任意类型参数并返回 System.Object 的方法执行。
    /// </summary>
    /// <typeparam name="T">任意类型。</typeparam>
    /// <param name="param">方法的参数。</param>
    /// <returns>方法的返回值。</returns>
    public delegate object Function<T>(T param);

    /// <summary>
    /// 表示具有1个任意类型参数的方法执行。
    /// </summary>
    /// <typeparam name="T">任意类型。</typeparam>
    /// <typeparam name="TResult">返回值任意类型。</typeparam>
    /// <param name="param">方法的参数。</param>
    /// <returns>泛型类型。</returns>
    public delegate TResult Function<T, TResult>(T param);

    /// <summary>
    /// 表示具有2个任意类型参数的方法执行。
    /// </summary>
    /// <typeparam name="T1">任意类型。</typeparam>
    /// <typeparam name="T2">任意类型。</typeparam>
    /// <typeparam name="TResult">返回值任意类型。</typeparam>
    /// <param name="p1">方法的参数。</param>
    /// <param name="p2">方法的参数。</param>
    /// <returns>泛型类型。</returns>
    public delegate TResult Function<T1, T2, TResult>(T1 p1, T2 p2);

    /// <summary>
    /// 表示具有3个任意类型参数的方法执行。
    /// </summary>
    /// <typeparam name="T1">任意类型。</typeparam>
    /// <typeparam name="T2">任意类型。</typeparam>
    /// <typeparam name="T3">任意类型。</typeparam>
    /// <typeparam name="TResult">返回值任意类型。</typeparam>
    /// <param name="p1">方法的参数。</param>
    /// <param name="p2">方法的参数。</param>
    /// <param name="p3">方法的参数。</param>
    /// <returns>泛型类型。</returns>
    public delegate TResult Function<T1, T2, T3, TResult>(T1 p1, T2 p2, T3 p3);

    /// <summary>
    /// 表示具有4个任意类型参数的方法执行。
    /// </summary>
    /// <typeparam name="T1">任意类型。</typeparam>
    /// <typeparam name="T2">任意类型。</typeparam>
    /// <typeparam name="T3">任意类型。</typeparam>
    /// <typeparam name="T4">任意类型。</typeparam>
    /// <typeparam name="TResult">返回值任意类型。</typeparam>
    /// <param name="p1">方法的参数。</param>
    /// <param name="p2">方法的参数。</param>
    /// <param name="p3">方法的参数。</param>
    /// <param name="p4">方法的参数。</param>
    /// <returns>泛型类型。</returns>
    public delegate TResult Function<T1, T2, T3, T4, TResult>(T1 p1, T2 p2, T3 p3, T4 p4);
}
