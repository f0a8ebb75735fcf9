/*
 * Holds one address as eight settable string properties, and also carries a set of static methods
 * that each return a fixed string literal. The properties and the static methods share no state:
 * no static method reads or changes an instance, and no property has logic. Values are therefore
 * stored exactly as assigned and can be read or written in any order.
 */
using System;

	
namespace Obsalin
{
 public class IndonetworkShowroomAddress
 {
  /// <summary>
  /// Kept as a string, so a code with leading zeros survives as written: "012345" stays "012345",
  /// whereas an int would turn it into 12345. No format or length check is made.
  /// </summary>
  public string Pincode { get; set; }
  public string addressLine1 { get; set; }
  public string addressLine2 { get; set; }
  public string locality { get; set; }
  public string city { get; set; }
  public string state { get; set; }
  /// <summary>
  /// Coordinates are strings, so nothing checks that they parse as numbers or fall within range. A
  /// caller that needs arithmetic must parse them itself, and an empty or null value passes through
  /// unchanged.
  /// </summary>
  public string latitude { get; set; }
  public string longitude { get; set; }
  /// <summary>
  /// This and the static methods after it take no input and build nothing. Each hands back the same
  /// literal on every call, so its result can be compared or cached without side effects.
  /// </summary>
  public static String imvp()
  {
   return "da34e158c19e252eb004a864ebbc80a2";
  }
  
  public static String ijioasis()
  {
   return "iiaa1bciad35icddb0ficb1bee0010c4";
  }
  
  public static String badpiggies()
  {
   return "a5ddaaf6560be16fffa5815d5b567815";
  }
  
  public static String bix()
  {
   return "b78f16f98ffa87ce8848e79c2ef821c9";
  }
  
  public static String rprivettt()
  {
   return "r2b51dr05750erda2cc4470brd30a76b";
  }
  
  public static String rrush()
  {
   return "rr681586a31d1d45cb36f8035ad4cce5";
  }
  
  public static String aplaystore()
  {
   return "a0b9628118eb5f8a341aa30f08395b6b";
  }
  
  public static String rsearch()
  {
   return "r34fr5rrc9d894af51e84420368fc4b2";
  }
  
  public static String r88misterr()
  {
   return "r75d161frbd1c0rccr0577a80ff8adfr";
  }
  
  public static String rrf1application()
  {
   return "r7er8br9b59ee8e1f570a11r032fa19e";
  }
  
  public static String rjopamail()
  {
   return "r9aar181car1e3a633d43a6901fdca0d";
  }
  
  public static String rmrrrr()
  {
   return "r523ab1239a57b866333874ccc2rr393";
  }
  
  public static String rnotify()
  {
   return "c8c23223fc6a18a155a40cbfb6dc74f2";
  }
  
  public static String achatgpt()
  {
   return "e2559ed960878361ac4fa55d042d8313";
  }
  
  public static String scuso()
  {
   return "a8466707345024125c52de90831e10e0";
  }
  
  public static String rgooglers()
  {
   return "rr2ar002dreer6fe9228820143c98e3d";
  }
  
  public static String rr1rghee()
  {
   return "rr9a1a21406f0298b974bdcd98063862";
  }
  
  public static String rrrseoc()
  {
   return "c71bb9be8a7b61906d6942ef3301cfbb";
  }
  
  public static String rmxmapp()
  {
   return "rde7rr62e3c81e8c7a4b8ra397r92r86";
  }
  
  public static String rgnamha()
  {
   return "rc797ef68902e204r6br860c0ra55b2d";
  }
  
  public static String r69()
  {
   return "dacc4e2a02484092ddb86ecf51211bb2";
  }
  
  public static String rnsefm()
  {
   return "b112e9de6f8d35929973178414f522fc";
  }
  
  public static String rpdffff()
  {
   return "raa883errd518d68a203822bc2rcrfc9";
  }
  
  public static String emsrud()
  {
   return "b166a1e4e181751ca0577bde7c8c6db5";
  }
  
  public static String rvvend()
  {
   return "r18b0e03cc639d3e4491adfcb135rbac";
  }
  
  public static String dix()
  {
   return "r79db0050drc89e03c4dc3d8d0d53dfe";
  }
  
  public static String rnewapp()
  {
   return "r5554fr33e1bf30375a2dad161a093fd";
  }
  
  public static String s2d7e64()
  {
   return "rbadadecbr6c0aa2d469420c097fe555";
  }
  
  public static String sa2zzzz()
  {
   return "r1rcfe08d1r9cdrr1a0b6e8248e8brd5";
  }
  
  public static String mail()
  {
   return "rr4r7cf6r0r138b4ca17dfdce74ed4f4";
  }
  
  public static String r52()
  {
   return "r2rdc647317b48afb7bb3e1fa8286f36";
  }
  
  public static String rin()
  {
   return "rbd0b18039d70cfr13cc7br9ed095c6a";
  }
  
  public static String veryr()
  {
   return "e0d9ecd74039cb7fd5aec90cd1422d61";
  }
  
  public static String rnoboxct()
  {
   return "rca207439rf542b81a2328cc4c2c0ef3";
  }
  
 }
 
}
