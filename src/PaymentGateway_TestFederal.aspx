<%@ Page Language="C#" Src="PaymentGateway_TestFederal.aspx.cs" Inherits="PaymentGateway_TestFederal" %>
