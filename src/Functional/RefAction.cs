namespace Fennovel.Function
{
    public delegate void RefAction<T1, T2>(ref T1 arg1, T2 arg2);
    public delegate void RefAction<T1, T2, T3>(ref T1 arg1, T2 arg2, T3 arg3);
    public delegate TResult RefFunc<T1, TResult>(ref T1 arg1);
}
