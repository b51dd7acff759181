namespace TorsaZa
{
    /// <summary>
    /// System test items of the UP800 board test.
    /// </summary>
    public enum IllumittUp800SystemTestDef
    {
        AnalogInput
    }
}
