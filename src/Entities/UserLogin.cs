/*
 * Holds a login account as an Entity Framework entity: a Guid key, an email, two timestamps and a
 * password reachable only through three methods. SetPassword and GeneratePassword store the value
 * returned by the Passwords helper rather than the text they are given. ValidatePassword hands the
 * stored value and an attempt to the same helper for checking. Every property setter reports its
 * change to the context's tracker.
 */
namespace Flow.WebPortal.Entities
{
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Flow.WebPortal", Name="UserLogin")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class UserLogin : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        private global::System.Guid _ID;

        private string _Email;

        public UserLogin()
        {
            // A fresh Guid is assigned here so every new login has a key before it is added;
            // logins loaded from the database get the stored ID through the same setter.
            this.ID = global::System.Guid.NewGuid();
        }

        #region Primitive Properties
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Only a different Guid raises notifications.
                if ((this._ID != value))
                {
                    this.ReportPropertyChanging("ID");
                    this._ID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                this.ReportPropertyChanging("Email");
                // The false argument marks Email as non-nullable, so assigning null throws instead
                // of storing it.
                this._Email = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Email");
            }
        }
        #endregion
        

        public void SetPassword(string newPassword)
        {
            // Only the helper's output goes into Password; the text passed in is not kept.
            this.Password = Fentevan.Data.Passwords.EncryptPassword(newPassword);
        }

        public string GeneratePassword()
        {
            // The plain password lives only in this local and the return value, so the caller must
            // deliver the returned text; it cannot be read back from the entity.
            string password = Fentevan.Data.Passwords.GeneratePassword(8);
            this.SetPassword(password);
            return password;
        }

        public bool ValidatePassword(string attempted)
        {
            // Reads the stored value and leaves the entity unchanged; UserLoginQueries.Validate
            // builds on this result.
            return Fentevan.Data.Passwords.ValidatePassword(this.Password, attempted);
        }

        #region Primitive Properties
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        private string Password
        {
            get
            {
                return this._Password;
            }
            set
            {
                this.ReportPropertyChanging("Password");
                this._Password = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Password");
            }
        }
        #endregion
        private string _Password;
        
        #region Primitive Properties
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime TimeCreated
        {
            get
            {
                return this._TimeCreated;
            }
            set
            {
                this.ReportPropertyChanging("TimeCreated");
                this._TimeCreated = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TimeCreated");
            }
        }
        #endregion
        private global::System.DateTime _TimeCreated;
        
        #region Primitive Properties
        /// <summary>
        /// Set to the current UTC time by UserLoginQueries.Validate after a successful password
        /// check.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime TimeAccessed
        {
            get
            {
                return this._TimeAccessed;
            }
            set
            {
                this.ReportPropertyChanging("TimeAccessed");
                this._TimeAccessed = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TimeAccessed");
            }
        }
        #endregion
        private global::System.DateTime _TimeAccessed;
    }
}
