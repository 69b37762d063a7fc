/*
 * Declares a CertificateHandler subclass with no members, so an instance behaves exactly like the
 * base handler.
 */
using UnityEngine.Networking;

public class WebRequestCert : CertificateHandler
{
}
