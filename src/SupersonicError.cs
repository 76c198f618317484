/*
 * Holds an SDK error's numeric code and description, set once by the constructor. getErrorCode and
 * getCode return the same code, and ToString formats it as "code : description".
 */
using System;

/*
 * SDK errors
 * 
 */
public class SupersonicError
{
    private String description;
    private int    code;

    public SupersonicError(int errCode, string errDescription)
    {
        code = errCode;
        description = errDescription;
    }

    public int getErrorCode()
    {
        return code;
    }

    public String getDescription()
    {
        return description;
    }
  public int getCode()
  {
    return code;
  }  
	override public String ToString() {
		return "" + code + " : " + description;
	}

}
