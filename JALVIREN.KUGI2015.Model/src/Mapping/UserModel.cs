/*
 * Holds one user account record: login name, password, e-mail, full name, identity type and
 * number, institution, a description and a numeric status with its text. Every property is a plain
 * get/set over its backing field with no validation or conversion, so strings read null and the
 * status reads 0 until assigned.
 */
namespace JALVIREN.KUGI2015.Model.Mapping
{
    /// <summary>
    /// Kelas untuk menampung atau memetakan entitas User
    /// </summary>
    public class UserModel
    {
        private string _idUser;
        private string _username;
        /// <summary>
        /// The password is stored and returned exactly as assigned; this class does no
        /// transformation of it.
        /// </summary>
        private string _password;
        /// <summary>
        /// Email is a free string with no format check here.
        /// </summary>
        private string _email;
        private string _fullname;
        /// <summary>
        /// Identity type comes as an id, its description and an other-type string, all set
        /// separately; nothing links them or picks one.
        /// </summary>
        private string _idIdentityType;
        private string _identityTypeDescription;
        private string _otherIdentityType;
        private string _identityNumber;
        /// <summary>
        /// Institution follows the same id, name and other-text pattern, again with no link between
        /// the three.
        /// </summary>
        private string _idInstitution;
        private string _institutionName;
        private string _otherInstitution;
        private string _description;
        /// <summary>
        /// A plain int, so an unset status reads 0; UserStatusDescription is a separate string that
        /// is not derived from this value.
        /// </summary>
        private int _userStatus;
        private string _userStatusDescription;

        public string IdUser
        {
            get { return _idUser; }
            set { _idUser = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public string Fullname
        {
            get { return _fullname; }
            set { _fullname = value; }
        }

        public string IdIdentityType
        {
            get { return _idIdentityType; }
            set { _idIdentityType = value; }
        }

        public string IdentityTypeDescription
        {
            get { return _identityTypeDescription; }
            set { _identityTypeDescription = value; }
        }

        public string OtherIdentityType
        {
            get { return _otherIdentityType; }
            set { _otherIdentityType = value; }
        }

        public string IdentityNumber
        {
            get { return _identityNumber; }
            set { _identityNumber = value; }
        }

        public string IdInstitution
        {
            get { return _idInstitution; }
            set { _idInstitution = value; }
        }

        public string InstitutionName
        {
            get { return _institutionName; }
            set { _institutionName = value; }
        }

        public string OtherInstitution
        {
            get { return _otherInstitution; }
            set { _otherInstitution = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public int UserStatus
        {
            get { return _userStatus; }
            set { _userStatus = value; }
        }

        public string UserStatusDescription
        {
            get { return _userStatusDescription; }
            set { _userStatusDescription = value; }
        }

    }
}
