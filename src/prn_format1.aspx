<%@ Page Language="C#" AutoEventWireup="true" CodeFile="prn_format1.aspx.cs" Inherits="prn_format1" %>
