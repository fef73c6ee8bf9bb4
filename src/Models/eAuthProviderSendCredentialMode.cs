/*
 * Ways a provider can send credentials: as a JSON request body or as form data.
 */
namespace ZALVATIA.Auth.Shared.Models
{
    public enum eAuthProviderSendCredentialMode
    {
        JSON_BODY, FORM_DATA
    }
}
