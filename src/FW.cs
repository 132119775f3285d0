/*
 * Holds one send record: an id, a send time and state, and string fields that start empty rather
 * than null.
 */
using CLD;
using System;

public class FW
{
   public int NotifyId;
    public DateTime SendTime;
    public CESEnum_FWSendState SendState;
    public string DB = "";
    public string TodoWis = "";
    public string DoneWis = "";
    public string DeleteWis = "";
    public string SendResult = "";

	public FW()
	{
	}
}
