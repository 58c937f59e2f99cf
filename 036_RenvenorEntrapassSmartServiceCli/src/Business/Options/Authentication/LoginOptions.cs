using System;

namespace Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication
{
    /// <summary>
    /// LoginOptions
    /// </summary>
    public class LoginOptions
    {
        /// <summary>
        /// LoginOptions
        /// </summary>
        /// <param name="system"></param>
        /// <param name="application"></param>
        public LoginOptions(ISystem system, LoginApplicationType application)
        {
            // System and Application are set only here and have no setters; Source, Language and
            // the other settings keep their defaults until the caller assigns them.
            System = system;
            // Defaults that apply unless overwritten: Source is Other, Encrypted and Message are
            // true, dates use yyyy-MM-dd and times HH:mm:ss, and LocalDateTime is the machine
            // clock read when this object is created, not when the login is sent.
            Application = application;
        }

        /// <summary>
        /// System
        /// </summary>
        public ISystem System { get; }

        /// <summary>
        /// Source
        /// </summary>
        public LoginSourceType Source { get; set; } = LoginSourceType.Other;

        /// <summary>
        /// Application
        /// </summary>
        public LoginApplicationType Application { get; }

        /// <summary>
        /// Language
        /// </summary>
        public LanguageType Language { get; set; }

        /// <summary>
        /// Encrypted
        /// </summary>
        public bool Encrypted { get; set; } = true;

        /// <summary>
        /// ResumeLogin
        /// </summary>
        public bool ResumeLogin { get; set; }

        /// <summary>
        /// LocalDateTime
        /// </summary>
        public DateTime LocalDateTime { get; set; } = DateTime.Now;

        /// <summary>
        /// DateFormat
        /// </summary>
        public string DateFormat { get; set; } = "yyyy-MM-dd";

        /// <summary>
        /// TimeFormat
        /// </summary>
        public string TimeFormat { get; set; } = "HH:mm:ss";

        /// <summary>
        /// Message
        /// </summary>
        public bool Message { get; set; } = true;

        /// <summary>
        /// ConnectedProgramRandomKey
        /// </summary>
        public Guid ConnectedProgramRandomKey { get; internal set; }

        public bool IsSSO { get; set; }

        public string UserName { get; set; }

        public string Passsword { get; set; }

        public string DomainName { get; set; }
    }
}
