/// <summary>
/// Labels for event table entries, with one sample label defined so far.
/// </summary>
public enum E_TABLE_LABEL
{
    E_SAMPLE_001,
}

/// <summary>
/// One event table entry: a number, a handler, run flags, an ID and a loop flag.
/// </summary>
public struct Events{
    public int No;                            
    public eventfunc Func;                    
    public bool Exec;                         
    public bool Done;                        
    public string EventID;                  
    public bool Loop;                        
}
