/*
 * Fluent builder for an email's addresses, subject, body and sent callback. Each setter returns
 * the same builder so calls can be chained. The defaults are empty strings and a no-op callback,
 * so unset parts are never null unless a caller passes null.
 */
using System;
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.Email
{
public class EmailDataBuilder
{
public List<string> Addresses { get; } = new List<string>();

public string Body { get; private set; } = "";

public Action EmailSentCallback { get; private set; } = () => {};

public string Subject { get; private set; } = "";

public EmailDataBuilder AddAddress(string address)
{
Addresses.Add(address);
return this;
}

public EmailDataBuilder AddAddresses(string[] addresses)
{
// Throws ArgumentNullException for a null array. Duplicate addresses are kept as given.
Addresses.AddRange(addresses);
return this;
}

public EmailDataBuilder ClearAddresses()
{
Addresses.Clear();
return this;
}

public EmailDataBuilder SetBody(string body)
{
Body = body;
return this;
}

public EmailDataBuilder SetEmailSentCallback(Action emailSentCallback)
{
EmailSentCallback = emailSentCallback;
return this;
}

public EmailDataBuilder SetSubject(string subject)
{
Subject = subject;
return this;
}
}
}
