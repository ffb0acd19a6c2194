/// <summary>
/// Listener types of BroadCastMessenger, one for each number of event arguments.
/// </summary>
public delegate void PCallback();
public delegate void PCallback<T>(T arg1);
public delegate void PCallback<T, U>(T arg1, U arg2);
public delegate void PCallback<T, U, V>(T arg1, U arg2, V arg3);
public delegate void PCallback<T, U, V, W>(T arg1, U arg2, V arg3, W arg4);
public delegate void PCallback<T, U, V, W, X>(T arg1, U arg2, V arg3, W arg4, X arg5);
public delegate void PCallback<T, U, V, W, X, Y>(T arg1, U arg2, V arg3, W arg4, X arg5, Y arg6);
