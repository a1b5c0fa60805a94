/*
 * Declares a change-notification delegate with the standard sender and event-args shape, and a
 * validator contract whose single method takes a list of strings and returns a boolean.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Windows.Controls;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Bson;

namespace App.Holders
{
    public delegate void ChangeCallback(object sender, EventArgs e);

    public interface IValidator
    {
        bool Validate(IList<string> validfor);
    }
}
