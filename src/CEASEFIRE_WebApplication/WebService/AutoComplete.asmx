<%@ WebService Language="C#" Class="AutoComplete" %>
