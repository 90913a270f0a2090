/*
 * Plain holder for a user's name, password and email.
 */
namespace Zalreria.Data
{
    public class User
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
    }
}
