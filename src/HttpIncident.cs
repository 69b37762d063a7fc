/*
 * Holds the callback SendMsg invokes with the response body text on success.
 */
using System;

public class HttpIncident
{
    public Action<string> OnCompleted;
}
