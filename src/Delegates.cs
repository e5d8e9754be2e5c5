// 无参回调
public delegate void ED_Void();
// 单参回调
public delegate void ED_1Param<T>(T param);
