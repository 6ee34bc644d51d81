/*
 * Declares delegate signatures for void callbacks that take ints, a string, a bool, nothing, or
 * one USR2_DATA value.
 */
using System.Runtime.CompilerServices;

namespace EVDANO
{
  public delegate void void_Func_int_int_int_bool(int a, int b, int d, bool c);

  public delegate void void_Func_int_string(int a, string s);

  public delegate void void_Func_string(string s);

  public delegate void void_Func_void();

  public delegate void void_USR2(USR2_DATA usr2);
}
