<%@ Application Inherits="SMS.WebUI.MvcApplication" Language="C#" %>
