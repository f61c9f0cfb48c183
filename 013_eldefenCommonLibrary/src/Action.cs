namespace eldefen.Common.Library
{
  /// <summary>
  /// Represents an Action with no parameters that returns void. 
  /// </summary>
  public delegate void AlaAction();

  /// <summary>
  /// Represents an Action with one parameter that returns void.
  /// </summary>
  /// <typeparam name="TParam">Type of the parameter that gets passed in</typeparam>
  /// <param name="param">Value that gets passed into the method</param>
  public delegate void AlaAction<TParam>(TParam param);

  /// <summary>
  /// Represents an Action with two parameters that returns void.
  /// </summary>
  /// <typeparam name="TParam1">Type of the first parameter that gets passed in</typeparam>
  /// <typeparam name="TParam2">Type of the second parameter that gets passed in</typeparam>
  /// <param name="param">Value of the first parameter that gets passed into the method</param>
  /// <param name="param2">Value of the second parameter that gets passed into the method</param>
  public delegate void AlaAction<TParam1, TParam2>(TParam1 param, TParam2 param2);

  /// <summary>
  /// Represents an Action with three parameters that returns void.
  /// </summary>
  /// <typeparam name="TParam1">Type of the first parameter that gets passed in</typeparam>
  /// <typeparam name="TParam2">Type of the second parameter that gets passed in</typeparam>
  /// <typeparam name="TParam3">Type of the third parameter that gets passed in</typeparam>
  /// <param name="param">Value of the first parameter that gets passed into the method</param>
  /// <param name="param2">Value of the second parameter that gets passed into the method</param>
  /// <param name="param3">Value of the third parameter that gets passed in</param>
  public delegate void AlaAction<TParam1, TParam2, TParam3>(TParam1 param, TParam2 param2, TParam3 param3);

  /// <summary>
  /// Represents an Action with four parameters that returns void.
  /// </summary>
  /// <typeparam name="TParam1">Type of the first parameter that gets passed in</typeparam>
  /// <typeparam name="TParam2">Type of the second parameter that gets passed in</typeparam>
  /// <typeparam name="TParam3">Type of the third parameter that gets passed in</typeparam>
  /// <typeparam name="TParam4">Type of the fourth parameter that gets passed in</typeparam>
  /// <param name="param1">Value of the first parameter that gets passed into the method</param>
  /// <param name="param2">Value of the second parameter that gets passed into the method</param>
  /// <param name="param3">Value of the third parameter that gets passed in</param>
  /// <param name="param4">Value of the fourth parameter that gets passed in</param>
  public delegate void AlaAction<TParam1, TParam2, TParam3, TParam4>(TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4);
}
