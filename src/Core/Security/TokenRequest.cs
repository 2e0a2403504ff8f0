/*
 * Login credentials; both fields are marked Required for model validation.
 */
using System.ComponentModel.DataAnnotations;

namespace Core.Security
{
    public class TokenRequest
    {
        [Required]
        public string UserName { get; set; }
        [Required]
        public string Password { get; set; }
    }
}
