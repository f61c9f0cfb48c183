namespace eldefen.Common.Library
{
  /// <summary>
  /// Represents a function that takes no parameters and returns a value of type TReturn.
  /// </summary>
  /// <typeparam name="TReturn">Return type of the function</typeparam>
  /// <returns>Value of TReturn</returns>
  public delegate TReturn AlaFunc<TReturn>();

  /// <summary>
  /// Represents a function that takes one parameter and returns a value of type TReturn.
  /// </summary>
  /// <typeparam name="TParam">Type of the parameter that gets passed into the method</typeparam>
  /// <typeparam name="TReturn">Return type of the function</typeparam>
  /// <param name="param">Value of type TParam to be passed to the function</param>
  /// <returns>Value of TReturn</returns>
  public delegate TReturn AlaFunc<TParam, TReturn>(TParam param);

  /// <summary>
  /// Represents a function that takes two parameters and returns a value of type TReturn.
  /// </summary>
  /// <typeparam name="TParam1">Type of the first parameter that gets passed into the method</typeparam>
  /// <typeparam name="TParam2">Type of the second parameter that gets passed into the method</typeparam>
  /// <typeparam name="TReturn">Return type of the function</typeparam>
  /// <param name="param1">Value of type TParam to be passed to the function as the first parameter</param>
  /// <param name="param2">Value of type TParam to be passed to the function as the second parameter</param>
  /// <returns>Value of TReturn</returns>
  public delegate TReturn AlaFunc<TParam1, TParam2, TReturn>(TParam1 param1, TParam2 param2);

  /// <summary>
  /// Represents a function that takes three parameters and returns a value of type TReturn.
  /// </summary>
  /// <typeparam name="TParam1">Type of the first parameter that gets passed into the method</typeparam>
  /// <typeparam name="TParam2">Type of the second parameter that gets passed into the method</typeparam>
  /// <typeparam name="TParam3">Type of the third parameter that gets passed into the method</typeparam>
  /// <typeparam name="TReturn">Return type of the function</typeparam>
  /// <param name="param1">Value of type TParam1 to be passed to the function as the first parameter</param>
  /// <param name="param2">Value of type TParam2 to be passed to the function as the second parameter</param>
  /// <param name="param3">Value of type TParam3 to be passed to the function as the third parameter</param>
  /// <returns>Value of TReturn</returns>
  public delegate TReturn AlaFunc<TParam1, TParam2, TParam3, TReturn>(TParam1 param1, TParam2 param2, TParam3 param3);

  /// <summary>
  /// Represents a function that takes four parameters and returns a value of type TReturn.
  /// </summary>
  /// <typeparam name="TParam1">Type of the first parameter that gets passed into the method</typeparam>
  /// <typeparam name="TParam2">Type of the second parameter that gets passed into the method</typeparam>
  /// <typeparam name="TParam3">Type of the third parameter that gets passed into the method</typeparam>
  /// <typeparam name="TParam4">Type of the fourth parameter that gets passed into the method</typeparam>
  /// <typeparam name="TReturn">Return type of the function</typeparam>
  /// <param name="param1">Value of type TParam1 to be passed to the function as the first parameter</param>
  /// <param name="param2">Value of type TParam2 to be passed to the function as the second parameter</param>
  /// <param name="param3">Value of type TParam3 to be passed to the function as the third parameter</param>
  /// <param name="param4">Value of type TParam4 to be passed to the function as the fourth parameter</param>
  /// <returns>Value of TReturn</returns>
  public delegate TReturn AlaFunc<TParam1, TParam2, TParam3, TParam4, TReturn>(TParam1 param1, TParam2 param2, TParam3 param3, TParam4 param4);
}
