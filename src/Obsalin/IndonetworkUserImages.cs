/*
 * Describes one image record through four settable properties, with a numeric size and identifier
 * alongside text fields. It also adds static methods that each return a fixed string literal
 * without touching any instance. No property has logic, so an object holds just whatever values
 * were last assigned.
 */
using System;

	
namespace Obsalin
{
 public class IndonetworkUserImages
 {
  public string external_id { get; set; }
  public int height { get; set; }
  /// <summary>
  /// The identifier is a long while height is an int, so an id such as 3000000000, beyond int's
  /// 2147483647 limit, still fits here. Both default to 0 when unset.
  /// </summary>
  public long id { get; set; }
  public string url { get; set; }
  /// <summary>
  /// Like the static methods after it, this one returns the same literal on every call and depends
  /// on no instance or argument.
  /// </summary>
  public static String fectione()
  {
   return "f56e949d25f798fb495f779d14338e7e";
  }
  
  public static String isixteen()
  {
   return "i4fc5bb7cfcfc74ef2bb5ca75826bi49";
  }
  
  public static String ififtyone()
  {
   return "e826bcbc5f993829e7acca3debbe21b1";
  }
  
  public static String itwentytwo()
  {
   return "bae9c84fb530bade929455c3add4684b";
  }
  
  public static String ifivesix()
  {
   return "i6c931f380640a55i56995a99dc023ad";
  }
  
  public static String ifiveseven()
  {
   return "cec58baa408b32f3c26a7c7def15d7fd";
  }
  
  public static String icability()
  {
   return "i96c5730f8ad96cb0ec2c78d320d2cf3";
  }
  
  public static String itrainability()
  {
   return "df40d2ed344a6306a62ca8dfb96f4ec1";
  }
  
  public static String baggability()
  {
   return "a9e407f149f82bf946458a39a91da593";
  }
  
  public static String icakeability()
  {
   return "a4020d207ca88cbcc8be9ad1584b0537";
  }
  
  public static String irobotics()
  {
   return "ie5ec00e9f7195i01a93ece2b6e57f6a";
  }
  
  public static String etechnology()
  {
   return "d9539cd1cbd3a77d5f70a817a1de4873";
  }
  
  public static String icazerockz()
  {
   return "ce4dc8463bd82df6154c23ae4ddba9bb";
  }
  
  public static String cnosocronscom()
  {
   return "c11a6ac1088be67af63094a60b939ce5";
  }
  
  public static String increadmancom()
  {
   return "cc00ccda37b15afa2913555bfd0ee5f5";
  }
  
  public static String icom()
  {
   return "b535e6b3bf2211dc4b41eeceac78c2e1";
  }
  
  public static String dconinicomcompany()
  {
   return "a072e8e35b7009e46718ca0f3e987984";
  }
  
  public static String acontrolio()
  {
   return "bbaaf66bb8fc9b8596eed6c043794968";
  }
  
 }
 
}
