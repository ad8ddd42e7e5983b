/*
 * Declares nested void delegate types: Callback, plus generic forms taking one, two or three
 * arguments.
 */
using UnityEngine;

/// <summary>
/// 泛型委托类 聚合所有需要的委托 留个接口
/// </summary>
public class CallBack  {
    public delegate void Callback();
    public delegate void Callback<T>(T arg1);
    public delegate void Callback<T, U>(T arg1, U arg2);
    public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);
}
